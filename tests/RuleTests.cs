/*
 * Checks case by case the rules that the jobs depend on: extra lives at each ten thousand points,
 * where a landing leads, what a crash on the bonus stage does, and which exact kill counts set the
 * secret, bonus and stage-clear flags. Each case starts a stage with Game.Start and, where needed,
 * writes GameController's fields after it, then acts with Hit, Move or waits.
 */
using UnityEngine;
using Xunit;
using static Game;

// The rules that the jobs rest on, case by case.
public class RuleTests {
	[Theory]
	[InlineData(5000, 0)]
	[InlineData(9990, 1)]
	[InlineData(99990, 1)]
	[InlineData(109990, 1)]
	public void EachTenThousandCrossedWithinAHundredThousandBlockGivesALife (int pontos, int lives) {
		Play play = Start("Fase-01");
		play.Do("wait 1");
		GameController.pontos = pontos;
		// A Navio hit adds 30: 5000 becomes 5030 with no life, while 9990, 99990 and 109990 each
		// cross a ten thousand and give one life.
		Hit(play, "Navio");
		Assert.Equal(pontos + 30, GameController.pontos);
		Assert.Equal(3 + lives, GameController.life);
	}

	[Theory]
	[InlineData(3, false, true, false, "LoadLevel", 8)]
	[InlineData(6, false, false, false, "Final-Normal", 6)]
	[InlineData(6, true, false, false, "LoadLevel", 7)]
	[InlineData(7, false, false, false, "Final-Normal", 7)]
	[InlineData(7, false, true, false, "LoadLevel", 8)]
	[InlineData(8, true, false, true, "LoadLevel", 7)]
	[InlineData(8, false, true, true, "LoadLevel", 4)]
	[InlineData(8, false, true, false, "LoadLevel", 4)]
	public void LandingRoutesToTheNextStageOrTheEnding (int fase, bool secret, bool bonus, bool clear, string scene, int next) {
		Play play = Start("Fase-0" + fase, cena: fase);
		GameController.secretFase = secret;
		GameController.bonusFase = bonus;
		GameController.stageClear = clear;
		GameController.pontos = 700;
		GameController.scoreLevel7 = 0;
		// Placing the plane at z = 600 lands it at once. Entry 8 with secret and clear goes to
		// stage 7, bonus goes to 8, and stage 6 without secret goes to the ending.
		Move(play, 0, 600);
		play.Do("wait 1");
		Assert.Equal(scene, play.scene);
		Assert.Equal(next, GameController.cenaAtual);
		// Only stage 7 stores its 700 points in scoreLevel7, and leaving stage 8 clears bonusFase.
		Assert.Equal(fase == 7 ? 700 : 0, GameController.scoreLevel7);
		Assert.False(fase == 8 && GameController.bonusFase);
	}

	[Fact]
	public void CrashingOnTheBonusStageRoutesOnWithoutLosingALife () {
		Play play = Start("Fase-08", cena: 8);
		TakeOff(play);
		Move(play, 5, 100);
		// The bonus stage crash sends play to stage 4 with life still 3.
		play.Do("wait 125");
		Assert.Equal("LoadLevel", play.scene);
		Assert.Equal(4, GameController.cenaAtual);
		Assert.Equal(3, GameController.life);
	}

	// A stage under way, with these kills counted so far.
	static Play Kills (string scene, int dif, int navio, int helicopter, int jato, int gas) {
		Play play = Start(scene, dif: dif);
		// The counts are written after the first step, so whatever the stage sets when it starts
		// comes before them.
		play.Do("wait 1");
		GameController.navioKills = navio;
		GameController.helicopterKills = helicopter;
		GameController.jatoKills = jato;
		GameController.gasKills = gas;
		return play;
	}

	[Fact]
	public void ExactKillCountsOpenTheSecretAndBonusStagesAndClearStage8 () {
		// Each Hit is expected to count one kill. With dif 3, Jato going from 1 to 2 opens
		// nothing, but Navio going from 36 to 37 opens the secret stage.
		Play play = Kills("Fase-01", 3, 36, 40, 1, 8);
		Hit(play, "Jato");
		Assert.False(GameController.secretFase);
		Hit(play, "Navio");
		Assert.True(GameController.secretFase);

		// Jato going from 7 to 8 opens the bonus stage with dif 2 but not with dif 3. With dif 3
		// the bonus stage needs Jato at 12 and then a Navio hit.
		play = Kills("Fase-03", 2, 0, 0, 7, 0);
		Hit(play, "Jato");
		Assert.True(GameController.bonusFase);

		play = Kills("Fase-03", 3, 0, 0, 7, 0);
		Hit(play, "Jato");
		Assert.False(GameController.bonusFase);
		GameController.jatoKills = 12;
		Hit(play, "Navio");
		Assert.True(GameController.bonusFase);

		// On stage 8, Navio going to 37 sets stageClear, and one more Helicopter kill, 41, clears
		// it again.
		play = Kills("Fase-08", 3, 36, 40, 2, 0);
		Hit(play, "Navio");
		Assert.True(GameController.stageClear);
		Hit(play, "Helicopter");
		Assert.False(GameController.stageClear);
	}
}
