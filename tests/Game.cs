using UnityEngine;
using Xunit;

// GameController's state is static, so the tests run one at a time and each sets what it reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	public static Play Start (string scene, int dif = 1, int cena = 1, int life = 3) {
		GameController.difficult = dif;
		GameController.cenaAtual = cena;
		GameController.life = life;
		GameController.pontos = 0;
		GameController.secretFase = false;
		GameController.bonusFase = false;
		GameController.stageClear = false;
		GameController.liveUP = false;
		GameController.tabAceel = false;
		return new Play(scene);
	}

	public static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	// A shot of the stage's prefab, fired from just before the target.
	public static void Hit (Play play, string target) {
		Object.Instantiate(play.avion.tiro, Find(target).transform.position - new Vector3(0, 0, 3), Quaternion.identity);
		play.Do("wait 3");
	}

	public static void TakeOff (Play play) {
		play.Do("key W 260");
	}

	public static void Move (Play play, float x, float z) {
		play.avion.transform.position = new Vector3(x, play.avion.transform.position.y, z);
	}
}
