/*
 * Controls one launched bee. Start reads the bee's upgrade level from Game.BeeLevels by type and
 * derives its charges and sprites. Update stays idle until _startDeath is set; after that it
 * counts down lifetime and cooldowns, and each click or tap spends a charge on the attack chosen
 * by bs. Collisions play a sound matched to the surface, spawn a cloud and set contact, which ends
 * the aimed attacks for most types. DestroyBee retires the bee, updates the shared counters in
 * Cam_v2 and Complite, and sends isfail to the main camera when no bees remain.
 */
using UnityEngine;

public class BeeDestroy : MonoBehaviour {
	
	private Rigidbody2D _rg;
	private Transform _tr;
	public GameObject _render;
	public float damage; //Сила тарана
	public float forceK; //Коэффицент силы тарана пчёл
	public bool _startDeath; //Инициация смерти пчелы
	/// <summary>
	/// Counted down in Update once launched; at zero or below the bee is destroyed.
	/// </summary>
	public float _lifeTime;//ВРЕМЯ ЖИЗНИ
	private float _timer;
	
	public enum BeeState {standart, big, sting, oldBee, speeder, sworder, maximum, indeetc, classic}//Тип пчелёнки!
	public BeeState bs;
	public Transform _bumCloud; //Облачко для скорости
	private float _bumTimer;//чтобы облачко не спавнилось как под пулемётом
	private float _bumTimerForSound;//Чтобы звук не залпом
	public AudioClip _startyem;//Звук при тыкии атакующей шипом пчелки
	public AudioClip _bumAu;//Либо звук для небольш. корпуса с большой скоростью
	/// <summary>
	/// Set by the first collision with an object not tagged Weapon; while it is false the tap
	/// attacks in Update stay available.
	/// </summary>
	private bool contact;//Если уже задели кого-то
	
	private Vector2 _vec;//Курс для ускорения
	
	public int CurAmmo; //Таран
	
	private int level;//Уровень апгрейда
	/// <summary>
	/// One-time flags: 0 launch sound, 1 arming scheduled, 2 armed by AuStart 0.2 s after the first
	/// hit, 3 flight sound, 4 bump sound.
	/// </summary>
	private bool[] _oneshot = new bool[5];
	public GameObject additionAfter;//Для гаечного ключа и атаки клинками
	//спрайты для прокачки пчёл:
	public GameObject sprL1;
	public GameObject sprL2;
	public GameObject sprL3;
	public GameObject sprL4;
	public bool offOldSpritesForLevelUp;
	//Вспомогательные парни для отдельных атак
	public GameObject[] MaxAttack;
	//Гаечный ключим по воздуху
	public AnimationClip _weaponAnim;
	
	public Transform[] _sting;
	
	public AudioClip _fly; // Полёт
	
	//Звуки из атак
	public AudioClip[] _deathShoot;
	//Звуки из атак
	
	private int _CurGrounShoots = 5;
	//Дефолтные скаляры разных атак
	public int standartSkillForce = 1400;
	
	public int standartSkillForceVel = 15;
	
	public float otherSkillForce = 3.7f;
	//Дефолтные скаляры разных атак
	void Start () {
		_rg = rigidbody2D;
		_tr = transform;
		// Each type reads its own slot of Game.BeeLevels: standart 0, big 1, sting 2, oldBee 3,
		// speeder 4, sworder 5, indeetc 6, maximum 7; classic reads none and keeps level 0.
		if (bs == BeeState.standart) {
			level = Game.BeeLevels[0];
			// A standart bee gets one upward boost per level, so at level 0 it has none.
			CurAmmo = level;
			LevelSpr();
		}
		if (bs == BeeState.big) {
			level = Game.BeeLevels[1];
			// The big bee gets its single wrench strike only at level 3.
			if (level == 3) {
				CurAmmo = 1;
			}
			else CurAmmo = 0;
		}
		if (bs == BeeState.sting) {
			level = Game.BeeLevels[2];
			CurAmmo = level + 1;
			LevelSpr();
		}
		if (bs == BeeState.oldBee) {
			level = Game.BeeLevels[3];
			CurAmmo = level + 1;
			// Each level adds 10% mass, so level 2 turns a mass of 1 into 1.2.
			_rg.mass += _rg.mass * level * 0.1f;
			LevelSpr();
		}
		// Speeder, indeetc, sworder and maximum keep the CurAmmo value set in the inspector.
		if (bs == BeeState.speeder) {
			level = Game.BeeLevels[4];
			LevelSpr();
		}
		if (bs == BeeState.indeetc) {
			level = Game.BeeLevels[6];
			LevelSpr();
		}
		if (bs == BeeState.sworder) {
			level = Game.BeeLevels[5];
			LevelSpr();
		}
		if (bs == BeeState.maximum) {
			level = Game.BeeLevels[7];
			LevelSpr();
		}
		//Поодключим спрайты
		if (level == 1) {
			if (sprL1 != null) {
				sprL1.SetActive(true);
			}
		} else if (level == 2 ) {
			if (sprL1 != null) {
				if (!offOldSpritesForLevelUp) {
					sprL1.SetActive(true);
				} else {
					sprL1.SetActive(false);
				}
			}
			if (sprL2 != null) {
				sprL2.SetActive(true);
			}
		} else if (level == 3 ){
			if (sprL1 != null) {
				if (!offOldSpritesForLevelUp) {
					sprL1.SetActive(true);
				} else {
					sprL1.SetActive(false);
				}
			}
			if (sprL2 != null) {
				if (!offOldSpritesForLevelUp) {
					sprL2.SetActive(true);
				} else {
					sprL2.SetActive(false);
				}
			}
			if (sprL3 != null) {
				sprL3.SetActive(true);
			}
		}
		//Для нулевого уровня заряды в 0
		if (level == 0 && (bs == BeeState.big || bs == BeeState.standart)) {
			CurAmmo = 0;
		}
	}
	
	//Включаем спрайт прокачиваемой пчелки, выключаем остальные
	void LevelSpr () {
		// Needs sprL1 and the sprite for the current level assigned whenever level is above 0;
		// level 1 shows sprL2, level 2 shows sprL3 and level 3 shows sprL4.
		if (level > 0){
			sprL1.SetActive(false);
			if (level == 1) {
				sprL2.SetActive(true);
			} else
			if (level == 2) {
				sprL3.SetActive(true);
			} else
			if (level == 3) {
				sprL4.SetActive(true);
			}
		}
	}
	void Update () {
		// Nothing runs until _startDeath is set from outside, as Maximum does for its clones.
		if (!_startDeath){
			return;
		}
		if (!_oneshot[0] && _startyem != null) {
			gameObject.audio.PlayOneShot(_startyem);
			_oneshot[0] = true;
		}
		//Облочко для скорости
		if (_bumTimer > 0) {
			_bumTimer -= Time.deltaTime;
		}
		if (_bumTimerForSound > 0) {
			_bumTimerForSound -= Time.deltaTime;
		}
		//Отлидирент времени жизни
		if (_lifeTime > 0) {
			_lifeTime -= Time.deltaTime;
		} else {
			DestroyBee();
		}
		//Отлидирент времени жизни
		if (_rg.IsSleeping()) {
			DestroyBee();
		}
		if (CurAmmo > 0) {
			if (!contact) {//Если ещё не сталкивались с уродами
				// On the mouse path, standart, maximum and sting fire on any key press, while the
				// aimed types need the left button; the touchCount check keeps this block from
				// firing alongside the touch block below.
				if (Input.anyKeyDown && Input.touchCount == 0) {
					if (bs == BeeState.standart) {
						standartAttack();//Отсюда КБ
					} else if (bs == BeeState.maximum) {
						Maximum();
					} else if (bs == BeeState.sting){
						stingAttack();
					} else if (Input.GetMouseButtonDown(0)) {
						Vector3 _mousePos = Input.mousePosition;
						float px = 0;
						float py = 0;
						Ray ray = Camera.main.ScreenPointToRay(_mousePos);
						RaycastHit hit; 
						// Aiming uses a 3D raycast; when it hits nothing the target stays at the
						// world origin (0, 0).
						if (Physics.Raycast(ray, out hit)) {
							px = hit.point.x;
							py = hit.point.y;
						}
						if (bs == BeeState.oldBee)  {
							oldBeeAttack(px, py);
						} else if (bs == BeeState.speeder) {
							SpeedUp(px, py);
						}//До сюда ПК
					}
				}
				//touchscreen
				if (Input.touchCount > 0) {
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						if (bs == BeeState.standart) {
							standartAttack();
						} else if (bs == BeeState.maximum) {
							Maximum();
						} else if (bs == BeeState.sting) {
							stingAttack();
						} else {
							Vector3 _mousePos = Input.GetTouch(0).position;
							float px = 0;
							float py = 0;
							Ray ray = Camera.main.ScreenPointToRay(_mousePos);
							RaycastHit hit; 
							if (Physics.Raycast(ray, out hit)) {
								px = hit.point.x;
								py = hit.point.y;
							}
							if (bs == BeeState.oldBee)  {
								oldBeeAttack(px, py);
							} else if (bs == BeeState.speeder) {
								SpeedUp(px, py);
							}
						}
					}
				}
				//touchscreen
			}
			//Таранная, клишневая и меточная атака!
			if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
				if (bs == BeeState.big && level == 3 && sprL1 != null) {
					bigAttack();
				} else if (bs == BeeState.sworder) {
					SwordAttack();
				} else if (bs == BeeState.indeetc) {
					float mousePosX = 0;
					float mousePosY = 0;
					// Uses the touch position on mobile and the mouse position otherwise.
					if (Settings.Mobile){//Если телефоник
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
						if (Physics.Raycast(ray, out hit)) {
							mousePosX = hit.point.x;
							mousePosY = hit.point.y;
						}
					} else {
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit)) {
							mousePosX = hit.point.x;
							mousePosY = hit.point.y;
						}
					}
					
					Indeec(mousePosX, mousePosY);
				}
			}
		} else if (bs == BeeState.speeder && ! contact) {//Если не остановились, чтобы перезарядить скорость...
			if (_timer > 0) {
				_timer -= Time.deltaTime;	
				// The force grows by 70 per level, so with the default standartSkillForce it is
				// 1400 + 2 * 70 = 1540 at level 2.
				rigidbody2D.AddForce(_vec * (standartSkillForce + level * 70));
			}
		}
	}
	
	//Метод для разрушения(обычная смерть)
	void DestroyBee () {
		// Spawns the cloud, then updates the shared counters. The camera goes back to pos1 only
		// when no input is held, the camera was following, and this was the last bee in flight.
		Instantiate(_bumCloud, _tr.position, _tr.rotation);
		Cam_v2.curBeeInFly--;
		CurAmmo = 0;
		if (!Input.GetMouseButton(0) && Input.touchCount == 0) {		
			if (Cam_v2.followBee && Cam_v2.curBeeInFly == 0) {
				Cam_v2._posSt = Cam_v2.PosState.pos1;
			}
		}
		if (Cam_v2.curBeeInFly == 0) {
			Cam_v2.followBee = false;
		}
		// With no bears left (Complite._curBear is 0), the level is marked complete.
		if (Complite._curBear == 0) {
			Complite._complite = true;
		}
		
		Complite.curBee--;
		//Проверка на фэйл 
		if (Complite.curBee <= 0) {
			if (bs != BeeState.indeetc) {
				Camera.main.SendMessage("isfail", 3, SendMessageOptions.DontRequireReceiver);
			} else {
				Camera.main.SendMessage("isfail", 7, SendMessageOptions.DontRequireReceiver);
			}
		}
		//Проверка на фэйл 
		gameObject.SetActive(false);
	}
	
	
	//Атака обычной пчелы
	void standartAttack (){
		// A falling bee has its vertical speed replaced by standartSkillForceVel (15 by default)
		// while x is kept; a rising bee instead gets an upward force of standartSkillForce.
		if (_rg.velocity.y < 0) {
			_rg.velocity = new Vector2(_rg.velocity.x, standartSkillForceVel);
		} else {
			_rg.AddForce(Vector2.up * 1 * standartSkillForce);
		}
		if (_deathShoot.Length > 0) {
			audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		}
		CurAmmo--;
		// Every attack spends one charge and moves the camera to pos3 when the last charge is
		// used.
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
	}
	//Атака для гаечного ключа
	void bigAttack () {
		sprL3.animation.Play(_weaponAnim.name);
		// After 1 s bigHeadRebuild detaches additionAfter and destroys it 2 s later; Start gives
		// only one charge here, so this runs once per bee.
		Invoke("bigHeadRebuild", 1f);
		if (_deathShoot.Length > 0)
		audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		
		CurAmmo--;
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
	}
	
	//Вспомогательный метод для всяких каммандуемых размерностей пчёл
	void bigHeadRebuild () {
		sprL2.SetActive(false);
		additionAfter.SetActive(true);
		// Unparenting lets the piece stay in the scene, independent of the bee, until it is
		// destroyed.
		additionAfter.transform.parent = null;
		Destroy(additionAfter, 2f);
	}
	
	//Атака Против построек
	void stingAttack () {
		// The sting is spawned 2 units below the bee and pushed down by 1600, while the bee is
		// kicked up and to the right.
		GameObject sting = (GameObject)Instantiate(_sting[0].transform.gameObject,
		                             transform.position - Vector3.up * 2, Quaternion.identity);
		sting.rigidbody2D.AddForce(-Vector2.up * 1600);
		_rg.AddForce(Vector2.up * 500 + Vector2.right * 600);
		if (_deathShoot.Length > 0)
		audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		
		CurAmmo--;
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
	}
	
	//Атака пчелки-отшельника 
	void oldBeeAttack (float mousePosX, float mousePosY) {
		// Picks the projectile by level, so _sting needs level + 1 entries, and spawns it 2 units
		// from the bee toward the target.
		GameObject sting = (GameObject)Instantiate(_sting[level].transform.gameObject,
		                             transform.position + new Vector3(
			mousePosX - _tr.position.x,
			mousePosY - _tr.position.y, 0).normalized * 2, Quaternion.identity);
sting.rigidbody2D.isKinematic = false;
		// The speed is standartSkillForce itself (1400 by default) used as a velocity, aimed from
		// the spawned projectile to the target.
		sting.rigidbody2D.velocity =new Vector2(mousePosX - sting.transform.position.x,
				mousePosY - sting.transform.position.y).normalized * standartSkillForce;
		if (_deathShoot.Length > 0)
		audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		
		CurAmmo--;
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
	}
	
	//Ускорение
	void SpeedUp (float mousePosX, float mousePosY) {
		_vec = new Vector2(mousePosX - _tr.position.x,
				mousePosY - _tr.position.y).normalized;
		// Speed grows by 3 per level, so it is 15 + 2 * 3 = 21 at level 2; _timer starts the 1 s
		// push that Update applies.
		_rg.velocity = _vec * (standartSkillForceVel + level * 3);
		_timer = 1f;
		if (_deathShoot.Length > 0)
		audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		// Raises ramming damage; the first collision with a non-Weapon object schedules
		// DamageRemove, which drops it to 1 after 0.7 s.
		damage = 2.5f;
		CurAmmo--;
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
	}
	
	//Атака фехтовальщика
	void SwordAttack () {
		_sting[0].GetComponent<TrailRenderer>().enabled = true;
		//Используемый метод
		Invoke("SwordTrailOff", _weaponAnim.length);
		additionAfter.animation.Play(_weaponAnim.name);
		//Собираем цели в круге
		Collider2D[] colliders = Physics2D.OverlapCircleAll(new Vector2(
			_tr.position.x, _tr.position.y), otherSkillForce);
		//Присваиваем здоровье
		foreach (Collider2D col in colliders) {
			if (col.GetComponent("Destroyd")) {
				Destroyd comp = (Destroyd) col.GetComponent("Destroyd");
				if (comp._isBear) {
					comp.Health -= 500 + level * 150;
				} else {
					comp.Health -= 175 + level * 42;
				}	
			}
		}
		//Звуковик
		if (_deathShoot.Length > 0)
		audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		//Вспоминаем чарджиков
		CurAmmo--;
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
	}
	
	//Метод для отключения трэйла сворда
	void SwordTrailOff () {
		if (bs == BeeState.sworder) {
			_sting[0].GetComponent<TrailRenderer>().enabled = false;
		}
	}
	
	//Метод суперды для пчелы
	void Maximum () {
		// Removes this bee from both counters before adding its clones; the swap does not pass
		// through DestroyBee or its fail check.
		Complite.curBee--;
		Cam_v2.curBeeInFly--;
		MaxAttack[8].SetActive(true);
		sprL1.transform.position = _tr.position;
		// Releases 2 + 2 * level clones, so 2 at level 0 and 8 at level 3, starting from
		// MaxAttack[0]; MaxAttack[8] is switched on separately, so the array needs at least 9
		// entries.
		for (int i = 1; i < 3 + level * 2; i++){
			MaxAttack[i - 1].SetActive(true);
			MaxAttack[i - 1].transform.parent = null;
			BeeDestroy beD = (BeeDestroy)MaxAttack[i - 1].GetComponent("BeeDestroy");
	
				beD._startDeath = true;
				beD._lifeTime = 15;
			// Each clone gets 1.3 times the bee's velocity plus a vertical offset that alternates
			// in sign and grows with i: +1/3, -2/3, +1, and so on.
			MaxAttack[i-1].rigidbody2D.velocity = _rg.velocity * 1.3f + Vector2.up * Mathf.Pow(-1, i-1) * i / 3f;
			
			Complite.curBee++;
			
			Cam_v2.curBeeInFly++;
		}
		// The camera follows the second clone.
		Cam_v2.Target = MaxAttack[1];
		Cam_v2.followBee = true;
		if (_deathShoot.Length > 0)
		audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
		
		CurAmmo--;
		Cam_v2._posSt = Cam_v2.PosState.pos3;
		gameObject.SetActive(false);
	}
	//Ультра атака пчелы
	void Indeec (float mousePosX, float mousePosY) {
		Collider2D[] colliders = Physics2D.OverlapCircleAll(new Vector2(
			_tr.position.x, _tr.position.y), 5);
		// Within radius 5, Destroyd objects lose level * 100 health if they are bears and level *
		// 50 otherwise, so level 0 deals no damage but still pushes.
		foreach (Collider2D col in colliders) {
			if (level > 0 && col.GetComponent("Destroyd")) {
				Destroyd comp = (Destroyd) col.GetComponent("Destroyd");
				if (comp._isBear) {
					comp.Health -= level * 100;
				} else {
					comp.Health -= level * 50;
				}	
			}//Взрывное на дамаг по постройкам
			if (! col.transform.CompareTag("Player") && col.rigidbody2D) {//Исключаем пчёлку из взаимодействий
				Vector2 _distanse = new Vector2(col.transform.position.x - 
				_tr.position.x, col.transform.position.y - _tr.position.y);
				// The push falls off with the squared distance, so at level 1 an object 2 units
				// away gets (1840 + 125) / 4, about 491.
				_distanse = _distanse.normalized * ((1840 + level
				* 125)/ _distanse.sqrMagnitude);
				if (col.rigidbody2D) {//Даётся физическое воздействие окружающим её объектам
					col.rigidbody2D.AddForce(_distanse);
				}
			}//Взрывное на силу
		}
		//Звуковик
		if (_deathShoot.Length > 0) {
			// Plays the sound from the main camera because DestroyBee deactivates this object
			// right after, which would cut off its own AudioSource.
			if (Camera.main.GetComponent("AudioSource")) {
				Camera.main.audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
			} else {
				Camera.main.gameObject.AddComponent("AudioSource");
				Camera.main.audio.PlayOneShot(_deathShoot[Random.Range(0, _deathShoot.Length)]);
			}
		}
		//Вспоминаем чарджиков
		CurAmmo--;
		// The bee is destroyed right after this, so only one charge is used however many it had.
		if (CurAmmo == 0) {
			Cam_v2._posSt = Cam_v2.PosState.pos3;
		}
		//Себя уничтожаем
		DestroyBee();
	}
	
	void OnCollisionEnter2D ( Collision2D other ) {
		// Collisions before launch are ignored.
		if (!_startDeath) {
			return;
		}
		//Начальный кулдаун для звуков стыковки пчелки об прочие поверхности
		if (_bumTimerForSound <= 0) {
			CollSound(other);
		}
		//Начальный кулдаун для звуков стыковки пчелки об прочие поверхности
		//Облачко при попадании
		if (_bumCloud != null && _bumTimer <= 0) {
			Instantiate(_bumCloud, _tr.position, _tr.rotation);
			if (_oneshot[2] && _bumAu != null && !_oneshot[4]) {
				audio.PlayOneShot(_bumAu);
				_oneshot[4] = true;
			}
			_bumTimer = 0.5f;
			if (other.transform.CompareTag("Weapon")) {
			// An armed speeder that hits a Weapon-tagged object drops with gravity 8 and is
			// destroyed after 1.8 s; the gravity check stops repeat hits from scheduling this
			// again.
			if (_oneshot[2] && bs == BeeState.speeder && _rg.gravityScale != 8) {
				_rg.gravityScale = 8;//Чтобы пчёлка просто падала
				Invoke("DestroyBee", 1.8F);
				}
			}
		}
		if (!_oneshot[1]) {
			Invoke("AuStart", 0.2f);
			_oneshot[1] = true; //Если исходим, то больше не функционализируем
		}
		//Я отсекаю Пчелу для активирования крутых атак, которые требую удаления
		//Если уже не столкнулись с врагом
		if (!other.transform.CompareTag("Weapon") && ! contact) {
			contact = true;
			if (bs == BeeState.speeder) {
				Invoke("DamageRemove", 0.7f);
			} else if(bs == BeeState.big && level == 2 && sprL2 != null) {
				//Если разрисовываем спрайты и сталкиваемся со зданием
				sprL2.SetActive(false);
				additionAfter.SetActive(true);
				additionAfter.transform.parent = null;
				Destroy(additionAfter, 2f);
			//Избегаем случаев бесконечного удара об окружающий мир
			} else if (bs == BeeState.classic || bs == BeeState.maximum || 
			bs == BeeState.oldBee || bs == BeeState.sting	|| bs == BeeState.standart) {
				CurAmmo = 0;
				}
		}
		//Включается полёта
		if (! contact && _fly != null && !_oneshot[3]) {
			audio.PlayOneShot(_fly);
			_oneshot[3] = true;
		}
	}
	//Для того, чтобы пчёлка сначала ударилась, потом могла нанеист внутри-повреждения
	void AuStart () {
		_oneshot[2] = true;
	}
	//На всякий случай делаем урон непревращающейся, чтобы засчитывался урон пчелке
	void DamageRemove () {
		damage = 1;//Тупая скорость должна тупо тарануть
	}
	
	private void CollSound (Collision2D other) {
		//Активируем звуковик
		if (!gameObject.GetComponent("AudioSource")) {//Проверка, есть ли уже звук
			gameObject.AddComponent("AudioSource");
		}
		// Tags and materials pick the clip set in this order: wood unless tagged Stone, then
		// Stone, ice, snow, sand, Headress and ground; every branch but ground sets a 0.15 s
		// cooldown.
		if (other.collider.sharedMaterial == All_world._pmWood && !(other.transform.CompareTag("Stone")) ){
			audio.PlayOneShot(Lib._woodShoot[Random.Range(0, Lib._woodShoot.Length)]);
			_bumTimerForSound = 0.15f;
		} else if (other.transform.CompareTag("Stone")) {
			audio.PlayOneShot(Lib._stoneShoot[Random.Range(0, Lib._stoneShoot.Length)]);
			_bumTimerForSound = 0.15f;
		} else if (other.collider.sharedMaterial == All_world._pmIce) {
			audio.PlayOneShot(Lib._iceShoot[Random.Range(0, Lib._iceShoot.Length)]);
			_bumTimerForSound = 0.15f;
		} else if (other.collider.sharedMaterial == All_world._pmSnow) {
			if (Lib._snowShoot.Length > 0) {
				audio.PlayOneShot(Lib._snowShoot[Random.Range(0, Lib._snowShoot.Length)]);
			}
			_bumTimerForSound = 0.15f;
		} else if (other.collider.sharedMaterial == All_world._pmSand) {
			if (Lib._sandShoot.Length > 0) {
				audio.PlayOneShot(Lib._sandShoot[Random.Range(0, Lib._sandShoot.Length)]);
			}
			_bumTimerForSound = 0.15f;
		} else if (other.collider.CompareTag("Headress")) {
			if (Lib._metallShoot.Length > 0) {
				audio.PlayOneShot(Lib._metallShoot[Random.Range(0, Lib._metallShoot.Length)]);
			}
			_bumTimerForSound = 0.15f;
		} else if (Lib._groundShoot.Length > 0 && _CurGrounShoots > 0 && !other.transform.CompareTag("Weapon")) {
			audio.PlayOneShot(Lib._groundShoot[Random.Range(0, Lib._groundShoot.Length)]);
			_bumTimerForSound = 0.4f;
			_CurGrounShoots--;
		}
	}
}
