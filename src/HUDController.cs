using UnityEngine;

public class HUDController : MonoBehaviour {
	public AvionBehaviour avion;
	public int fase;
	public AudioClip sndFuelEmpt;
	public float timeLose;
	public bool loser;
	public GameObject motorAviao;
	public Texture textureStar;
	float curTimeLose = 0;

	void Start () {
		// Publishes this scene's stage number so retries and the load screen know where play is.
		GameController.cenaAtual = fase;
	}
	
	void Update () {
		//--- SOM DO MOTOR DO AVIÃO ---
		motorAviao.audio.pitch = avion.acel / 10;
		
		// Engine sound is only toggled while not losing; during the lose delay both sources are
		// stopped instead.
		if(loser == false)
		{
		if(avion.vel <= 0.1)
			motorAviao.audio.Stop(); //desliga som do motor
		else if(motorAviao.audio.isPlaying == false)
			motorAviao.audio.Play(); //liga som do motor
		}
		
		//--- SOM COMBUSTIVEL BAIXO ---
		if(avion.fuel >= 0 && avion.fuel <= 8) 
		{
		audio.clip = sndFuelEmpt;
		if(audio.isPlaying == false)
			audio.Play();
		}
	
		//--- CONTROLE PERDA ---
		if(loser)
		{
			// Counts the lose delay in scaled time, so it stalls while the game is paused.
			curTimeLose += Time.deltaTime;
			audio.Stop();
			motorAviao.audio.Stop();

			if(curTimeLose >= timeLose) //espera um tempo para resetar fase ou gameover
			{
				curTimeLose = 0;
				loser = false;

				//--- Controle para pular a fase secreta, caso passe direto (bonusFase = true e secretFase = false) ---
				if(fase == 8)Pousou ();
				
				else
				{
					// Life drops before reloading; reaching -1 triggers the game-over check below
					// on a later frame.
					GameController.life--;
					// Scene names are built as "Fase-0" plus the stage number, so stages above 9
					// would not match this pattern.
					Application.LoadLevel("Fase-0"+GameController.cenaAtual);
				}
			}
		}
		
		//--- CONTROLE DE GAMEOVER ---
		if(GameController.life < 0)
			Application.LoadLevel("GameOver"); 
	}

	//--- pega o score e salva para mostrar no score board quando completa as fases ---
	void ScoreLevel() {
		// Stage 8 has no slot, so its score is never stored here.
		if(fase == 1)
		{GameController.scoreLevel1 = GameController.pontos; GameController.liveLevel1 = GameController.life;}
		if(fase == 2)
		{GameController.scoreLevel2 = GameController.pontos; GameController.liveLevel2 = GameController.life;}
		if(fase == 3)
		{GameController.scoreLevel3 = GameController.pontos; GameController.liveLevel3 = GameController.life;}
		if(fase == 4)
		{GameController.scoreLevel4 = GameController.pontos; GameController.liveLevel4 = GameController.life;}
		if(fase == 5)
		{GameController.scoreLevel5 = GameController.pontos; GameController.liveLevel5 = GameController.life;}
		if(fase == 6)
		{GameController.scoreLevel6 = GameController.pontos; GameController.liveLevel6 = GameController.life;}
		if(fase == 7)
		{GameController.scoreLevel7 = GameController.pontos; GameController.liveLevel7 = GameController.life;}
	}

	/// <summary>
	/// Ends the current stage: stores the snapshot, resolves the stage 8 routing, then loads either
	/// the normal ending or the load screen.
	/// </summary>
	void Pousou () {
	//-- saída da partida --
		//--- desabilita o script do avião --
		this.GetComponent<AvionBehaviour> ().enabled = false;
		// Disables this HUD too, so its OnGUI does not land again before the next scene loads.
		this.enabled = false;
		
		// Snapshot happens before fase is rewritten, so stage 8 itself records nothing.
		ScoreLevel();
		
		//--- quando pousar depois da fase secreta ---
		if(fase == 8 && GameController.secretFase ==true && GameController.stageClear == true)
		{
			// Secret run cleared: continues as if stage 6 were done, so the next stage is 7.
			fase = 6;
			GameController.bonusFase = false;
			GameController.stageClear = false;
			}		//--- se pousar depois da bonusFase ---
		else if(fase == 8 && GameController.secretFase == false && GameController.stageClear == true)
		{
			// Stage 8 without the secret returns to stage 4 (fase 3 + 1).
			fase = 3;
			GameController.bonusFase = false;
			GameController.secretFase = false;
		}
		//--- quando pousar depois da fase de bonus  sem conseguir clear---
		else if(fase == 8)
			{
				fase = 3;
				GameController.bonusFase = false;
				GameController.stageClear = false;
			}
		
		//--- Chama a cena de pós-jogo quando acaba a fase 6 sem pegat nenhum bonus ou fase secreta ---
		if(GameController.secretFase == false && GameController.bonusFase == false && fase == 6)
			Application.LoadLevel("Final-Normal");
		
		else
		{
			//--- Se pegar a bonus e passar direto para fase 7, vai entrar na sequencia que chama a seleção de fitas ---
			if(GameController.bonusFase ==true && fase == 3)
				fase = 7;
			
			//--- Chama o load stage screen ---
			GameController.cenaAtual = fase + 1;
			Application.LoadLevel("LoadLevel");
		}
	}

	void OnGUI () {
	//-- HUD infos --
		//--- mostra a estrela na parte superior esquerda caso a fase secreta], seja aberta ---
		if(GameController.secretFase == true)
			GUI.DrawTexture(new Rect(2, 1, 18, 18), textureStar);
		
		//--- barra fuel ---
		GUI.Label(new Rect((Screen.width/2) - 88, Screen.height - 23, 300 , 20), "E . . ! . . ! . . 1/2 . . ! . . ! . . F");
		GUI.Box(new Rect((Screen.width/2) - 78, Screen.height - 20, 150, 14), " ");
		if(avion.fuel >= 20)GUI.color = Color.green;
		if(avion.fuel < 20  && avion.fuel > 8)GUI.color = Color.yellow;
		if(avion.fuel <= 8)GUI.color = Color.red;
		// Bar width is fuel * 5 pixels; a fuel of 30 fills the 150-pixel box.
		if(avion.fuel > 0)GUI.Button(new Rect((Screen.width/2) - 77, Screen.height - 19, avion.fuel*5 , 13), " ");
		
		//--- checa se pousou ---
		if(avion.vel <= 0.1f && avion.acel <= 0.1f && avion.dist <= 150)
		{
			// Stage 7 without the bonus ends the game here instead of routing through Pousou.
			if(!GameController.bonusFase && fase == 7) 
			{
				ScoreLevel();
				Application.LoadLevel("Final-Normal");
			}
			else
				Pousou ();
		}
	}
}
