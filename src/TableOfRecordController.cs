/*
 * Talks to a remote leaderboard. Other code sets the static flags send_score or get_table, and
 * Update takes the level number from LevelRestart._levelN and starts the matching coroutine.
 * sendScore posts the level id, u_id and score and logs the reply. getTable posts the level id and
 * parses the reply into static rec_u_id and rec_score.
 */
using UnityEngine;
using System.Collections;

public class TableOfRecordController : MonoBehaviour {

	//Порядковый номер карты на сервере
	public int id=1;
	
	//Номер пользователя
	public int u_id=111;

	//Переменные сервера со счётом
	public static bool send_score=false;
	public static bool get_table=false;
	public static int rec_u_id=0;
	public static int rec_score=0;

	//Счёт
	public static int score=1234;
	public int num;
	
	//Адреса файлов на удалённом сервере
	private string TableOfRecordUrl = "http://records.example/Table_of_record/Display.php";
	private string sendScoreUrl = "http://records.example/Table_of_record/Set_score.php";

	private WWW TOF_get;
	
	void Update(){

		if(send_score==true){
			id=LevelRestart._levelN;
			StartCoroutine(sendScore(id,u_id,score));
			// The flag is cleared in the same frame, so each raise produces one request.
			send_score=false;
		}

		if(get_table==true){
			id=LevelRestart._levelN;
			StartCoroutine(getTable(id));
			get_table=false;
		}

	}

	IEnumerator sendScore(int id,int u_id, int score){
			
		WWWForm form = new WWWForm();
		form.AddField("id", id);
		form.AddField("u_id", u_id);
		form.AddField("score", score);
			
		WWW connect= new WWW(sendScoreUrl, form);
		// Yielding the WWW suspends the coroutine until the request finishes.
		yield return connect;
		
		if(connect.isDone && connect.error==null){
			Debug.Log(connect.text);
		}else if(connect.error!=null){
			Debug.Log("Жизнь боль");	
		}
	}
	
	//Парсинг. Получение данных из таблицы рекордов
	IEnumerator getTable(int id){
		WWWForm form=new WWWForm();
		form.AddField("id",id);
		
		WWW connect=new WWW(TableOfRecordUrl,form);
		
		yield return connect;
		
		if(connect.isDone && connect.error==null){
			Debug.Log(connect.text);
			My_Parsing(connect.text);
			
		}else if(connect.error!=null){
			Debug.Log("Жизнь боль!");
		}
	}
	

	private void My_Parsing(string s){
		// A reply such as "42:1500" gives rec_u_id 42 and rec_score 1500. Without a colon, or with
		// one at index 0, a reply longer than two characters uses characters 0 and 2 as single
		// digits, so "3 9" gives 3 and 9. Shorter replies keep the old values, and non-numeric
		// parts make int.Parse throw.
		int index=s.IndexOf(":");
		
		if(index>0){
			rec_u_id= int.Parse(s.Substring(0,index));
			rec_score=int.Parse(s.Substring(index+1,s.Length-index-1));
		}else if(s.Length>2){
			rec_u_id=int.Parse(s[0]+"");
			rec_score=int.Parse(s[2]+"");
			
		}
	}

}
