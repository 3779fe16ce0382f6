using UnityEngine;

public class MoviesBehaviours : MonoBehaviour {
	public bool inCollider;
	public float init;
	public float end;
	public float vel;
	public float distActive; //distancia para o aviao para ativar os inimigos
	public AvionBehaviour avion;
	public GameObject mesh; //Pega o mesh que tem o MeshRender
	public GameObject meshDir; //Pega o mesh direita
	public GameObject meshEsq; //Pega o mesh esquerda
	public bool volta; //true = anda p/ esquerda
	public int pts;
	float distHide = 150;

	void Start () {
	
	}
	
	void Update () {
		// Distance to the plane is recomputed each frame and decides whether the enemy is active.
		distActive = Vector3.Distance (avion.transform.position, mesh.transform.position);
		float move = vel * Time.deltaTime; //calcula o movimento baseado na velocidade e nos frames

		//Movimento dos Inimigos de esquerda para direita e vice versa
		if (distActive >= distHide)
		{
			meshDir.SetActive(false);
			meshEsq.SetActive(false);
		}
		else //muda mesh para andar em linha reta
		{
			if(volta == false)
			{
				meshDir.SetActive(true);
				meshEsq.SetActive(false);
				mesh.transform.Translate(move,0,0);
			} 
			else 
			{
				meshDir.SetActive(false);
				meshEsq.SetActive(true);
				mesh.transform.Translate(-move,0,0);
			}

			// Bounds between init and end are ignored while inCollider is set, leaving turning to
			// wall collisions.
			if(inCollider == false)
			{
				if(mesh.transform.position.x <= init) volta = false;
				if(mesh.transform.position.x >= end) volta = true;
			}	
		}
	}

	void OnCollisionEnter (Collision colider) {
		if(colider.gameObject.tag == "Parede") // Caso o inimigo encoste na parede de um lado ou de outro, inverte a direção 
		{volta = !volta;}
	}
}
