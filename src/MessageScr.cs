/*
 * Clicking the object sends the named message to recipient, with no error if nothing handles it.
 */
using UnityEngine;

public class MessageScr : MonoBehaviour {

	public GameObject recipient;
	public string message;
	
	void OnMouseDown(){
	recipient.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
	
	
}
