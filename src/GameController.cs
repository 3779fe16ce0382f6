/*
 * Holds the game's shared state in static fields: running score, lives, current scene number,
 * difficulty, per-stage score and life snapshots, kill counters, unlock flags and volume settings.
 * Because the fields are static, they survive scene loads. The other behaviours read and write
 * them directly or through the small setters.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Running score. AddPontos adds to it, and the in-game digit display reads it every frame.
	/// </summary>
	public static int pontos = 0;
	public static int ptsObtidos = 0;
	public static int life; 
	public static int cenaAtual;
	public static int difficult;
	public static int scoreLevel1 = 0;
	public static int scoreLevel2 = 0;
	public static int scoreLevel3 = 0;
	public static int scoreLevel4 = 0;
	public static int scoreLevel5 = 0;
	public static int scoreLevel6 = 0;
	public static int scoreLevel7 = 0;
	public static int liveLevel1;
	public static int liveLevel2;
	public static int liveLevel3;
	public static int liveLevel4;
	public static int liveLevel5;
	public static int liveLevel6;
	public static int liveLevel7;
	public static int navioKills = 0;
	public static int helicopterKills = 0;
	public static int jatoKills = 0;
	public static int gasKills = 0;
	public static bool secretFase = false;
	public static bool bonusFase = false;
	public static bool stageClear = false;
	public static bool liveUP = false;
	public static bool tabAceel = false;
	public static float volSFX = 1F;
	public static float volMusic = 0.28F;

	void Start () {
	}
	
	void Update () {
	}
	public static void AddPontos (int addPts){
		pontos = pontos + addPts; 
	}
	public static void SetVolMusic (float setValue) {
		volMusic = setValue;
	}
	public static void SetVolSFX (float setValue) {
		volSFX = setValue;
	}
	public static void SetTabAceel (bool setBool){
		tabAceel = setBool;
	}
}
