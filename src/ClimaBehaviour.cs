/*
 * Applies weather and lighting once the plane is within distClima of this object. In fases 3 and 5
 * the rain stops looping, and in fase 6 its emission is switched off. acende picks night or day:
 * each sets the headlight to match, rotates the sun light by luzRotX every frame until a limit
 * stops it by zeroing luzRotX, and swaps the camera skybox.
 */
using UnityEngine;

public class ClimaBehaviour : MonoBehaviour {

	public AvionBehaviour avion;
	public Camera mainCamera;
	public Material dia;
	public Material noite;
	public Material porsol;
	public Light luz;
	public Light farolAvion;
	public ParticleSystem chuva;
	public bool acende;
	public float distClima;
	public float distAvion;
	public float luzRotX;

	void Start () {
		
	}
	
	void Update () {
		distAvion = Vector3.Distance( avion.transform.position, transform.position);

		if (avion.GetComponent<HUDController>().fase == 3 || avion.GetComponent<HUDController>().fase == 5) {
			if(distAvion <= distClima) {
				chuva.loop = false;
			}	
		}
		if (avion.GetComponent<HUDController>().fase == 6) {
			if(distAvion <= distClima) {
			chuva.enableEmission = false;
			}	
		}

		if (acende) {	
			// Noite
			if (distAvion <= distClima) {
				farolAvion.light.enabled = acende;
				// rotation.x is the quaternion component, not an angle in degrees.
				if (luz.transform.rotation.x <= -0.70f) { 
					luzRotX = 0;
				}
				luz.transform.Rotate(luzRotX,0,0);
				mainCamera.GetComponent<Skybox>().material = noite;
			}
		} else {		
			// Dia
			if (distAvion <= distClima) {
				farolAvion.light.enabled = acende;
				if (luz.transform.rotation.x >= 0.42f) { 
					luzRotX = 0;
				}
				luz.transform.Rotate(luzRotX,0,0);
				mainCamera.GetComponent<Skybox>().material = porsol;
			}
		}
	}
}
