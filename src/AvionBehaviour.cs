/*
 * Drives the player's plane each frame from either keyboard and mouse or, when tabTouch is set,
 * tilt or the TouchControl component, turning input into a forward step (vel) and a sideways shift
 * (mov) applied with Translate. Throttle builds up in acel, and reaching 25 makes the plane
 * airborne (decola), which holds it at height 3 with gravity off until it comes within 130 of
 * ponteFinal and is forced down. Fuel drains as speed accumulates. Running dry away from the end,
 * or hitting anything not tagged NoDamage, disables this component and TouchControl, flags
 * HUDController.loser and spawns an explosion and flames. Gas triggers refill fuel, and Pecas
 * triggers add points through GameController.
 */
using UnityEngine;

public class AvionBehaviour : MonoBehaviour {
	
	public AvionBehaviour avion;
	public TiroBehaviour tiro;
	public bool tabTouch;
	public bool tabAceel;
	public GameObject difEasy;
	public GameObject difNormal;
	public GameObject difHard;
	public GameObject explosao;
	public GameObject explosaoPonte;
	public GameObject chamas;
	public Light farolAvion;
	public AnimationClip viraE;
	public AnimationClip viraD;
	public AnimationClip viraN;
	public AudioClip sndFuel;
	public Transform mira;
	public Transform mesh;
	public Transform ponteFinal;
	/// <summary>
	/// Per-frame forward step, recomputed from acel at the start of each Update; the speed caps of
	/// 0.7 and 0.16 compare against it, so they shift with frame time.
	/// </summary>
	public float vel;
	public float mov;
	/// <summary>
	/// Throttle, moved by 0.1 per frame of input; it sets the ground height and triggers takeoff at
	/// 25.
	/// </summary>
	public float acel;
	public float timeTiro;
	public float timeSndGas;
	public float dist;
	/// <summary>
	/// Accumulated speed that costs one unit of fuel.
	/// </summary>
	public float timeFuel;
	public float fuel;
	private float curTimeTiro;
	private float curTimeFuel;
	private float curTimeSndGas;
	private bool decola;
	
	TouchControl tF;
	Vector3 accel;
	
	void Awake() {
		tF = GetComponent<TouchControl>();
	}
	
	void Start () {
		vel = 0.0f;
		acel = 0.0f;
		// A full tank is 30, the same cap the Gas refill stops at.
		fuel = 30;
		timeFuel = 1.0f;
		dist = 250;
		// Starts in the control mode chosen in the menu.
		tabAceel = GameController.tabAceel;
		
		// Each difficulty turns on its own object plus those of lower levels, so 2 shows easy and
		// normal and 3 shows all three; any other value leaves them as set in the scene.
		if(GameController.difficult == 1) {
			difEasy.SetActive(true);
			difNormal.SetActive(false);
			difHard.SetActive(false);
		}
		if(GameController.difficult == 2) {
			difEasy.SetActive(true);
			difNormal.SetActive(true);
			difHard.SetActive(false);
		}
		if(GameController.difficult == 3) {
			difEasy.SetActive(true);
			difNormal.SetActive(true);
			difHard.SetActive(true);
		}
	}
	
	void Update () {
		// For example, with deltaTime 0.02 an acel of 25 gives a vel of 0.5 per frame.
		vel = acel * Time.deltaTime;
		dist = Vector3.Distance( avion.transform.position, ponteFinal.transform.position);
		
		// Takeoff happens once throttle reaches 25: the plane stops falling and counts as
		// airborne.
		if (acel >= 25) {
			avion.rigidbody.useGravity = false;
			decola = true;
		}

		if (decola) {
			// The headlight comes on only in fases 4 and 5 while airborne, and is always switched
			// off on the ground.
			if (GetComponent<HUDController> ().fase == 4 || GetComponent<HUDController> ().fase == 5) {
				farolAvion.light.enabled = true;
			}
		} else {
			if ( farolAvion.light.enabled ) {
				farolAvion.light.enabled = false;
			}
		}
		
		// This runs after the takeoff check, so within 130 of the bridge the plane stays grounded
		// in the same frame even with acel at 25 or more.
		if (dist <= 130) {
			decola = false;
			avion.rigidbody.useGravity = true;
		}

		accel = Input.acceleration;

		if (tabTouch) {
			//decolar
			if (decola) {
				// Airborne height is pinned at 3 every frame, overriding physics.
				avion.transform.position = new Vector3 ( avion.transform.position.x, 3.0f, avion.transform.position.z );
				tF.forwardSpeed = 0.5f;
				
				if (tabAceel) {	// Tipo de comando para MOVIMENTO 
					//rotacao
					if (accel.x > 0) {
						mov += 0.008f;
						animation.clip = viraE;
					}
					if (accel.x < 0) {
						mov -= 0.008f;
						animation.clip = viraD;
					}
					//velocidade
					if (accel.y > -0.5f && accel.y < 0 && vel <= 0.7) {
						// With tilt, pitch between 0 and -0.5 speeds up and pitch between -0.5 and
						// -0.8 slows down; outside those ranges throttle holds.
						acel += 0.1f;
					}
					if (accel.y < -0.5f && accel.y > -0.8 && vel >= 0.16) {
						acel -= 0.1f;
					}
				} else {
					//rotacao
					if (tF.virar < 0 && mov >= -0.58) {
						// With touch buttons this branch only picks the banking clip and leaves
						// mov unchanged.
						animation.clip = viraE;
					}
					if (tF.virar > 0  && mov <= 0.58) {
						animation.clip = viraD;
					}
					//velocidade
					if (tF.acel > 0 && vel <= 0.7) {
						acel += 0.1f;
					}
					if (tF.acel < 0 && vel >= 0.16) {
						acel -= 0.1f;
					}
				}
				
				//tiro
				if (tF.tiro) {
					// Time held accumulates, and each time it reaches timeTiro one shot spawns at
					// mira and the count restarts.
					curTimeTiro += Time.deltaTime;
					if (curTimeTiro >= timeTiro) {
						curTimeTiro = 0;
						Instantiate (tiro, mira.position, mira.transform.rotation);
					}
				}
			} else {
				// On the ground, height rises with throttle: an acel of 18 lifts the plane from 1
				// to 2.
				avion.transform.position = new Vector3 ( avion.transform.position.x, 1.0f + (acel / 18), avion.transform.position.z );
				tF.forwardSpeed = 0.1f;

				if (tabAceel) {	// Tipo de comando para MOVIMENTO 
					//rotacao
					if (accel.x > 0) {
						mov += 0.005f;
						animation.clip = viraE;
					}
					if (accel.x < 0) {
						mov -= 0.005f;
						animation.clip = viraD;
					}
					//velocidade
					if (accel.y > -0.5f && accel.y < 0 && vel <= 0.7) {
						
						acel += 0.1f;

					}
					if (accel.y < -0.5f && accel.y > -0.8 && vel >= 0.16) {
						
						acel -= 0.1f;

					}
				} else {
					if (tF.acel > 0 && vel <= 0.7) {
						acel += 0.1f;
					}
					if (tF.acel < 0 && vel >= 0.001) {
						acel -= 0.1f;
					}
				}

				// Sideways drift is cleared when nearly stopped, so the plane cannot slide while
				// parked.
				if (vel <= 0.1f) {
					mov = 0;
				}	
			}
			// A turn value within ±0.019 counts as centred and shows the level clip.
			if ((tF.virar >= -0.019) && (tF.virar <= 0.019)) {
				animation.clip = viraN;
			}

		} else {
			//decolar
			if (decola) {
				avion.transform.position = new Vector3 ( avion.transform.position.x, 3.0f, avion.transform.position.z );
				
				//rotacao
				if (Input.GetKey (KeyCode.A) && mov >= -0.58) {
					mov -= 0.03f;
					animation.clip = viraE;
				}
				if (Input.GetKey (KeyCode.D) && mov <= 0.58) {
					mov += 0.03f;
					animation.clip = viraD;
				}
				//tiro
				if (Input.GetKey (KeyCode.Space) || Input.GetMouseButton(0)) {
					curTimeTiro += Time.deltaTime;
					if (curTimeTiro >= timeTiro) {
						curTimeTiro = 0;
						Instantiate (tiro, mira.position, mira.transform.rotation);
					}
				}

				//velocidade
				if (Input.GetKey (KeyCode.W) && vel <= 0.7) {
					acel += 0.1f;
				}
				if (Input.GetKey (KeyCode.S) && vel >= 0.16) {
					acel -= 0.1f;
				}
			} else {
				// Keyboard ground height uses acel/20, so an acel of 20 gives height 2.
				avion.transform.position = new Vector3 ( avion.transform.position.x, 1.0f + (acel / 20), avion.transform.position.z );
				
				//rotacao
				if (Input.GetKey (KeyCode.A) && mov >= -0.03) {
					// On the ground mov only reaches about ±0.03, so taxiing steers far less than
					// flight, which allows about ±0.58.
					mov -= 0.01f;
				}
				if (Input.GetKey (KeyCode.D) && mov <= 0.03) {
					mov += 0.01f;
				}
				//velocidade
				if (Input.GetKey (KeyCode.W) && vel <= 0.7) {
					acel += 0.1f;
				}
				if (Input.GetKey (KeyCode.S) && vel >= 0.001) {
					acel -= 0.1f;
				}
				if (vel <= 0) {
					mov = 0;
				}
			}
			if (Input.GetKeyUp (KeyCode.A) || Input.GetKeyUp (KeyCode.D)) {
				animation.clip = viraN;
			}
		}

		// Moves in local space, mov sideways and vel forward, both per frame.
		avion.transform.Translate (mov, 0.0f, vel);
		animation.Play ();
		
		// The fuel counter grows only above a vel of 0.05. For example, vel 0.5 with deltaTime
		// 0.02 adds 0.01 per frame, so with timeFuel at 1 one unit burns every 100 frames.
		if (vel >= 0.05) {
			curTimeFuel += vel * Time.deltaTime;
		}
		if (curTimeFuel >= timeFuel) {
			curTimeFuel = 0;
			fuel--;
		}
		// Running out of fuel ends the run only while at least 150 from ponteFinal.
		if (fuel < 0 && dist >= 150) {
			avion.rigidbody.useGravity = true;
			audio.Stop();
			GetComponent<AvionBehaviour> ().enabled = false;
			GetComponent<HUDController> ().loser = true;
			GetComponent<HUDController> ().motorAviao.audio.playOnAwake = false;
			tF.enabled = false;
			
			Instantiate (explosao, avion.transform.position, avion.transform.rotation);
			Instantiate (chamas, avion.transform.position, avion.transform.rotation);
		}
	}
	
	/// <summary>
	/// Any contact not tagged NoDamage ends the run; Enemy and Ponte objects are destroyed with
	/// their own explosion before the plane's.
	/// </summary>
	void OnCollisionEnter( Collision colider ) {
		if (colider.gameObject.tag != "NoDamage") {
			audio.Stop();
			if (colider.gameObject.tag == "Enemy") {
				Instantiate (explosao, colider.transform.position, colider.transform.rotation);
				Destroy (colider.gameObject);
			}
			if (colider.gameObject.tag == "Ponte") {
				Instantiate (explosaoPonte, transform.position, colider.transform.rotation);
				Destroy (colider.gameObject);
			}
			avion.rigidbody.useGravity = true;
			GetComponent<HUDController> ().loser = true;
			GetComponent<HUDController> ().motorAviao.audio.playOnAwake = false;
			tF.enabled = false;
			
			Instantiate (explosao, avion.transform.position, avion.transform.rotation);
			Instantiate (chamas, avion.transform.position, avion.transform.rotation);
			GetComponent<AvionBehaviour> ().enabled = false;
		}
	}
	
	void OnTriggerStay( Collider other ) {
		if (other.gameObject.tag == "Gas") {
			// Refuelling is time-gated: one unit per timeSndGas seconds inside a Gas trigger,
			// capped at 30, each played with the fuel sound.
			curTimeSndGas += Time.deltaTime;
			if (curTimeSndGas >= timeSndGas) {
				curTimeSndGas = 0;
				if (fuel < 30) {
					fuel++;
					audio.clip = sndFuel;
					audio.Play();
				}
			}
		}
		// Pecas pickups are removed, add their pts and play the fuel sound but add no fuel.
		if (other.gameObject.tag == "Pecas") {
			GameController.AddPontos (other.GetComponent<PecasBehaviour> ().pts);
			Destroy (other.gameObject);
			audio.clip = sndFuel;
			audio.Play ();
		}
	}
}
