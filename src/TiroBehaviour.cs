/*
 * Moves a shot forward each frame and handles its collisions. On a tagged target it adds the
 * target component's pts to GameController, runs LiveWin for extra lives, spawns an explosion,
 * counts the kill and destroys both objects. After any collision, even one with the player, it
 * re-checks the unlock flags against the kill counters.
 */
using UnityEngine;

public class TiroBehaviour : MonoBehaviour {
	public GameObject explosao;
	public GameObject explosaoPonte;
	public GameObject explosaoGas;
	public float vel;
	public int ptsAtual;
	public int ptsObtidos;
	public int ptsLive;

	void Start () {

	}

	void Update () {
		// vel is applied per frame without Time.deltaTime, so shot speed follows the frame rate.
		transform.Translate (Vector3.forward * vel);
	}

	void OnCollisionEnter (Collision colider) {
		if(colider.gameObject.tag != "Player") //caso o tiro nao colida com o aviao
		{ 
			// LiveWin needs the score from before this hit, and AddPontos changes
			// GameController.pontos before LiveWin runs.
			ptsAtual = GameController.pontos;
			
			if(colider.gameObject.tag == "Navio") {
				GameController.AddPontos(colider.transform.GetComponent<MoviesBehaviours>().pts);
				ptsObtidos = colider.transform.GetComponent<MoviesBehaviours>().pts;
				LiveWin();
				Instantiate(explosao, colider.transform.position, colider.transform.rotation);
				Destroy(colider.gameObject);
				GameController.navioKills++;
				Destroy(this.gameObject);
			}
			
			if(colider.gameObject.tag == "Jato") {
				GameController.AddPontos(colider.transform.GetComponent<MoviesBehaviours>().pts);
				ptsObtidos = colider.transform.GetComponent<MoviesBehaviours>().pts;
				LiveWin();
				Instantiate(explosao, colider.transform.position, colider.transform.rotation);
				Destroy(colider.gameObject);
				GameController.jatoKills++;
				Destroy(this.gameObject);
			}
			
			if(colider.gameObject.tag == "Helicopter") {
				GameController.AddPontos(colider.transform.GetComponent<MoviesBehaviours>().pts);
				ptsObtidos = colider.transform.GetComponent<MoviesBehaviours>().pts;
				LiveWin();
				Instantiate(explosao, colider.transform.position, colider.transform.rotation);
				Destroy(colider.gameObject);
				GameController.helicopterKills++;
				Destroy(this.gameObject);
			}
			
			if(colider.gameObject.tag == "Gas") {
				GameController.AddPontos(colider.transform.GetComponent<GasBehaviour>().pts);
				ptsObtidos = colider.transform.GetComponent<GasBehaviour>().pts;
				LiveWin();
				// Gas and bridge explosions spawn at the shot's position, while ships, jets and
				// helicopters use the target's position.
				Instantiate(explosaoGas, transform.position, colider.transform.rotation);
				Destroy(colider.gameObject);
				GameController.gasKills++;
				Destroy(this.gameObject);
			}
			
			if(colider.gameObject.tag == "Ponte") {
				GameController.AddPontos(colider.transform.GetComponent<PonteBehaviour>().pts);
				ptsObtidos = colider.transform.GetComponent<PonteBehaviour>().pts;
				LiveWin();
				Instantiate(explosaoPonte, transform.position, colider.transform.rotation);
				Destroy(colider.gameObject);
				Destroy(this.gameObject);
			}

			// Walls only consume the shot and give no points or kills.
			if(colider.gameObject.tag == "Parede") {
				ptsObtidos = 0;
				Destroy(this.gameObject);
			}
		} 
		else ptsObtidos = 0;
		
		//--- quando passa para o bonus na fase 3 ---
		if(GameController.cenaAtual == 8)
		{
			// stageClear is recomputed on every collision in scene 8, so it holds only while the
			// counters equal these exact totals.
			if(GameController.jatoKills == 2 && GameController.navioKills == 37 && GameController.helicopterKills == 40)
				GameController.stageClear = true;
			
			else GameController.stageClear = false;
		}
		
		if(GameController.cenaAtual == 3)
		{
			// bonusFase is only ever set here, never cleared. The exact test matches the collision
			// that brings jatoKills to 8 or 12.
			if(GameController.difficult == 2 && GameController.jatoKills ==8)
				GameController.bonusFase = true;
			if(GameController.difficult == 3 && GameController.jatoKills ==12)
				GameController.bonusFase = true;
		}
		
		//--- libera a fase secreta
		if(GameController.cenaAtual == 1 
		   && GameController.helicopterKills == 40 && GameController.navioKills == 37 && GameController.jatoKills == 2 
		   &&GameController.gasKills == 8)
			GameController.secretFase = true;
	}
	/// <summary>
	/// Each call grants one life and raises liveUP, which ScoreLiveBehaviour turns into a sound.
	/// </summary>
	void AddLive () { //adiciona a vida na hora que atingir a pontuação
		GameController.life ++;
		GameController.liveUP = true;
	}
	
	/// <summary>
	/// Reduces the pre-hit score below 100,000 so the ten thresholds repeat every 100,000 points.
	/// Example: 118,000 before a 3,000-point hit becomes 18,000, which crosses 20,000 and grants
	/// one life. A hit that crosses several thresholds grants one life for each, and ptsAtual is
	/// restored afterwards.
	/// </summary>
	void LiveWin () { //divide o score pelos 100.000 pts para conseguir a nova vida e usa o AddLive
		GameController.ptsObtidos = ptsObtidos;
		int baseScoreLive = ptsAtual;
		
		if(ptsAtual >= 100000)
		{
			int multiplica100mil = ptsAtual / 100000;
			ptsAtual = ptsAtual - (multiplica100mil*100000);
		}
			
		if(ptsAtual < 10000 && (ptsAtual + ptsObtidos >= 10000)) AddLive();
		if(ptsAtual < 20000 && (ptsAtual + ptsObtidos >= 20000)) AddLive();
		if(ptsAtual < 30000 && (ptsAtual + ptsObtidos >= 30000)) AddLive();
		if(ptsAtual < 40000 && (ptsAtual + ptsObtidos >= 40000)) AddLive();
		if(ptsAtual < 50000 && (ptsAtual + ptsObtidos >= 50000)) AddLive();
		if(ptsAtual < 60000 && (ptsAtual + ptsObtidos >= 60000)) AddLive();
		if(ptsAtual < 70000 && (ptsAtual + ptsObtidos >= 70000)) AddLive();
		if(ptsAtual < 80000 && (ptsAtual + ptsObtidos >= 80000)) AddLive();
		if(ptsAtual < 90000 && (ptsAtual + ptsObtidos >= 90000)) AddLive();
		if(ptsAtual < 100000 && (ptsAtual + ptsObtidos >= 100000)) AddLive();
		
		ptsAtual = baseScoreLive;
	}
}
