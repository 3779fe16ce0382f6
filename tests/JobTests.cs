/*
 * Plays each of the remaining scenes and stage jobs: the intro, the menus, the stage loading
 * screen, shooting, fuel, crashes, landing, enemy patrols, weather, pausing and the endings. Each
 * test starts its scene with Game.Start and drives it with Play.Do commands, then reads the scene
 * objects, the plane and GameController's static fields. Waits are counted in steps, so the
 * timings asserted here are sums of the waits before them. The last test builds its own object
 * after Engine.Clear instead of loading a scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// One test for each part of the game that FlightTests don't play.
public class JobTests {
	/// <summary>
	/// Reads the main texture of the monitor's third material; the intro and ending tests track its
	/// name over time.
	/// </summary>
	static Texture Tv (GameObject tv) {
		return tv.renderer.materials[2].mainTexture;
	}

	[Fact]
	public void IntroShowsTheTapeRaisesTheLogoAndLoadsTheMenu () {
		Play play = Start("Intro");
		GameObject tv = Find("tvMonitor"), logo = Find("rescueATARI");
		// The texture changes from matRiver to matTela between step 330 and step 340. The logo
		// shows by step 540 with z between 4.17 and 4.2, and the menu loads by step 600.
		play.Do("wait 330");
		Assert.Equal("matRiver", Tv(tv).name);
		Assert.False(logo.activeSelf);
		play.Do("wait 10");
		Assert.Equal("matTela", Tv(tv).name);
		play.Do("wait 200");
		Assert.True(logo.activeSelf);
		Assert.InRange(logo.transform.position.z, 4.17f, 4.2f);
		play.Do("wait 60");
		Assert.Equal("MainMenu", play.scene);
	}

	[Fact]
	public void MenuPointerPicksTheSoundAndFiresOncePerTimeShot () {
		Play play = Start("MainMenu");
		AudioSource menu = Find("Menu").audio;
		// At (400, 500) the pointer moves to y = 2 and picks tiroSound; at (100, 100) it picks
		// emptSound.
		play.Do("mouse 400 500");
		Assert.Equal(2, Find("Pointer").transform.position.y, 3);
		Assert.Equal("tiroSound", menu.clip.name);
		play.Do("mouse 100 100");
		Assert.Equal("emptSound", menu.clip.name);
		// After a wait of 10 the first click plays the chosen clip. The second click comes right
		// after Stop, with no wait, and is expected to play nothing.
		play.Do("wait 10");
		play.Do("click");
		Assert.Equal("emptSound", menu.playing.name);
		menu.Stop();
		play.Do("click");
		Assert.False(menu.isPlaying);
	}

	[Fact]
	public void MenuButtonsSendTheirMethods () {
		// life starts at 0, so the later assert shows that the button at (400, 500) sets life to
		// 3.
		Play play = Start("MainMenu", life: 0);
		play.Do("mouse 400 400");
		play.Do("click");
		Assert.Equal("Control-Touch", play.scene);
		play.Do("mouse 400 500");
		play.Do("click");
		Assert.Equal("MainMenu", play.scene);
		Assert.Equal(3, GameController.life);
		// After Primary's method name is changed to Voar, the click is expected to leave the scene
		// on MainMenu.
		Find("Primary").GetComponent<ButtonMessageBehaviour>().nameMessageMethod = "Voar";
		play.Do("click");
		Assert.Equal("MainMenu", play.scene);
		play.Do("mouse 400 300");
		// The click at (400, 300) asks for Creditos, and the text returned reports that it has no
		// objects.
		Assert.Contains("no objects for scene Creditos", play.Do("click"));
		play = Start("MainMenu");
		play.Do("mouse 400 200");
		play.Do("click");
		// The button at (400, 200) quits the game and shows the cursor.
		Assert.True(Engine.quit);
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void MusicVolumeSliderCarriesToTheNextScene () {
		Play play = Start("Control-Touch");
		play.Do("mouse 670 360");
		// The click on the slider at (670, 360) shows 5 and sets volMusic to 0.5, and the next
		// stage's music is expected to keep that volume.
		Assert.Contains("Label 5", play.Do("click"));
		Assert.Equal(0.5f, GameController.volMusic, 2);
		play.Open("Fase-01");
		play.Do("wait 1");
		Assert.Equal(0.5f, Find("Music").audio.volume, 2);
	}

	[Fact]
	public void LoadStageScreenShowsTheBannerArtAndEarlierScores () {
		GameController.scoreLevel2 = 305;
		GameController.liveLevel2 = 2;
		// expected is indexed by cena, so only entries 1, 3, 7 and 8 are read. Each one lists the
		// names of the visible rendered objects, not counting the pointer or the score objects.
		string[] expected = { "", "Main L1 Level scena1", "", "L3 Level scena3", "", "", "", "secretLevel scena7", "bonusLevel scena8" };
		foreach (int cena in new[] { 1, 3, 7, 8 }) {
			Play play = Start("LoadLevel", cena: cena);
			// Only cena 3 and cena 7 show the stored stage 2 line (score 305, lives 2) and the
			// score2 object, and only cena 7 shows score6.
			Assert.Equal(cena == 3 || cena == 7, play.Do("wait 1").Contains("stage 2: score 305 lives 2"));
			string shown = string.Join(" ", Engine.objects.Where(o => o.activeSelf && o.renderer != null && o.renderer.enabled && o.name != "Pointer" && !o.name.StartsWith("score")).Select(o => o.name));
			Assert.Equal(expected[cena], shown);
			Assert.Equal(cena == 3 || cena == 7, Find("score2") != null);
			Assert.Equal(cena == 7, Find("score6") != null);
		}
	}

	[Fact]
	public void StageStartsWithFullTankAndTheDifficultysGroups () {
		// Start passes cena 1, so the stage must set cenaAtual to 3 on its own. It must also
		// refill fuel from 5 to 30 and, with dif 2, keep Navio and Jato but not Helicopter.
		Play play = Start("Fase-03", dif: 2);
		play.avion.fuel = 5;
		play.Do("wait 1");
		Assert.Equal(3, GameController.cenaAtual);
		Assert.Equal(30, play.avion.fuel);
		Assert.NotNull(Find("Navio"));
		Assert.NotNull(Find("Jato"));
		Assert.Null(Find("Helicopter"));
	}

	[Fact]
	public void KeyboardSteersWithinLimitsLightsStage4AndLandsNearTheBridge () {
		Play play = Start("Fase-04");
		TakeOff(play);
		Assert.True(play.avion.farolAvion.enabled);
		// Holding S for 200 steps brings vel to between 0.15 and 0.17.
		play.Do("key S 200");
		Assert.InRange(play.avion.vel, 0.15f, 0.17f);
		Move(play, 4, 300);
		// At x = 4, 21 steps of A bring mov to -0.6.
		play.Do("key A 21");
		Assert.Equal(-0.6f, play.avion.mov, 3);
		Move(play, 0, 575);
		// Near the bridge at z = 575, gravity comes back and the height again follows 1 + acel /
		// 20.
		play.Do("wait 1");
		Assert.True(play.avion.rigidbody.useGravity);
		Assert.Equal(1 + play.avion.acel / 20, play.avion.transform.position.y, 3);
	}

	[Fact]
	public void ShotsScoreTheirTargetsAndWallsStopThem () {
		Play play = Start("Fase-01");
		TakeOff(play);
		// Firing with Space scores 30 for Navio and leaves an explosion that is gone 120 steps
		// later.
		play.Do("key Space 200");
		Assert.Equal(30, GameController.pontos);
		Assert.Equal(1, GameController.navioKills);
		Assert.Null(Find("Navio"));
		Assert.NotNull(Find("Explosao(Clone)"));
		play.Do("wait 120");
		Assert.Null(Find("Explosao(Clone)"));
		// Gas adds 80 (30 to 110) and Ponte adds 500 (110 to 610), but Ilha adds nothing and
		// stays. No shot is left between z 370 and z 400.
		Hit(play, "Gas");
		Assert.Equal(110, GameController.pontos);
		Assert.Equal(1, GameController.gasKills);
		Assert.NotNull(Find("ExplosaoGas(Clone)"));
		Hit(play, "Ponte");
		Assert.Equal(610, GameController.pontos);
		Assert.Null(Find("Ponte"));
		Hit(play, "Ilha");
		Assert.Equal(610, GameController.pontos);
		Assert.NotNull(Find("Ilha"));
		Assert.DoesNotContain(Engine.objects, o => o.name == "Tiro(Clone)" && o.transform.position.z > 370 && o.transform.position.z < 400);
	}

	[Fact]
	public void FuelBurnsRefillsAndAnEmptyTankFarFromTheBridgeCrashes () {
		Play play = Start("Fase-01");
		TakeOff(play);
		// Two hundred steps in flight burn fuel from 30 to 28. Forty steps at z = 408 raise it
		// from 20 to 21 and play sndFuel.
		play.Do("wait 200");
		Assert.Equal(28, play.avion.fuel);
		play.avion.fuel = 20;
		Move(play, 0, 408);
		play.Do("wait 40");
		Assert.Equal(21, play.avion.fuel);
		Assert.Equal("sndFuel", play.avion.audio.playing.name);
		// The bar for each fuel level: 20 gives 100px in green, 12 gives 60px in yellow and 8
		// gives 40px in red, the RGBA text being Unity's Color.green, Color.yellow and Color.red.
		string[] bar = { "100px RGBA(0.000, 1.000, 0.000", "60px RGBA(1.000, 0.920, 0.016", "40px RGBA(1.000, 0.000, 0.000" };
		float[] fuel = { 20, 12, 8 };
		for (int i = 0; i < 3; i++) {
			play.avion.fuel = fuel[i];
			Assert.Contains("Button   " + bar[i], play.Do("wait 1"));
		}
		Assert.Equal("sndFuelEmpt", play.avion.audio.clip.name);
		// Below zero the plane loses: loser is set, the plane is turned off and flames are
		// spawned.
		play.avion.fuel = -1;
		play.Do("wait 1");
		Assert.True(play.avion.GetComponent<HUDController>().loser);
		Assert.False(play.avion.enabled);
		Assert.NotNull(Find("Chamas(Clone)"));
	}

	[Fact]
	public void CrashLosesALifeReloadsTheStageThenGameOver () {
		Play play = Start("Fase-02", life: 1);
		TakeOff(play);
		// At z = 698.5 the plane crashes into the bridge, which blows up. Both the keyboard and
		// the touch controls are turned off.
		Move(play, 0, 698.5f);
		play.Do("wait 1");
		Assert.Null(Find("Ponte"));
		Assert.NotNull(Find("ExplosaoPonte(Clone)"));
		Assert.False(play.avion.enabled);
		Assert.False(play.avion.GetComponent<TouchControl>().enabled);
		// Life 1 becomes 0 and the stage reloads. A life count of 0 still plays, and the next
		// crash leads to GameOver.
		play.Do("wait 125");
		Assert.Equal(0, GameController.life);
		Assert.Equal("Fase-02", play.scene);
		Assert.True(play.avion.enabled);
		TakeOff(play);
		Move(play, 5, 100);
		play.Do("wait 125");
		Assert.Equal("GameOver", play.scene);
	}

	[Fact]
	public void LandingStoresTheStageAndLoadsTheNext () {
		Play play = Start("Fase-01");
		TakeOff(play);
		// Landing at z = 560 with S stores that stage's score (1200) and lives (3) under level 1,
		// then loads stage 2.
		GameController.pontos = 1200;
		Move(play, 0, 560);
		play.Do("key S 300");
		Assert.Equal("LoadLevel", play.scene);
		Assert.Equal(2, GameController.cenaAtual);
		Assert.Equal(1200, GameController.scoreLevel1);
		Assert.Equal(3, GameController.liveLevel1);
	}

	[Fact]
	public void EnemiesPatrolNearThePlaneAndTurnAtWalls () {
		Play play = Start("Fase-01");
		MoviesBehaviours navio = Find("Navio").GetComponent<MoviesBehaviours>();
		// Navio stays at x = 0 until the plane comes near at z = 100. It then moves toward +x,
		// turns after 90 steps, and 145 steps later sits between x -3.1 and -2.8.
		play.Do("wait 10");
		Assert.Equal(0, navio.transform.position.x);
		Assert.False(navio.meshDir.activeSelf);
		Move(play, 0, 100);
		play.Do("wait 10");
		Assert.True(navio.meshDir.activeSelf);
		Assert.True(navio.transform.position.x > 0);
		play.Do("wait 90");
		Assert.True(navio.volta);
		Assert.True(navio.meshEsq.activeSelf);
		play.Do("wait 145");
		Assert.False(navio.volta);
		Assert.InRange(navio.transform.position.x, -3.1f, -2.8f);
	}

	[Fact]
	public void HudShowsLivesScoreAndKillsAsDigitsAndTheLifeUpSoundOnce () {
		Play play = Start("Fase-01", life: 2);
		play.Do("wait 1");
		// The HUD writes these values out as digits. liveUP is used only once: it plays miraSnd
		// and is cleared.
		GameController.pontos = 305;
		GameController.jatoKills = 12;
		GameController.liveUP = true;
		Assert.Contains("lives 2 score 305 navio 0 heli 0 jato 12", play.Do("wait 1"));
		Assert.Equal("miraSnd", Find("Mira").audio.playing.name);
		Assert.False(GameController.liveUP);
	}

	[Fact]
	public void WeatherZonesStopTheRainAndTurnNightOrDay () {
		// Stage 5 ends the rain loop, turns to the noite sky with the plane's light on, and sets
		// light x to -0.70 or less. Stage 6 stops the rain emission, turns to porsol with the
		// light off, and sets light x to 0.42 or more.
		foreach (int fase in new[] { 5, 6 }) {
			Play play = Start("Fase-0" + fase);
			ClimaBehaviour clima = Find("Clima").GetComponent<ClimaBehaviour>();
			play.Do("wait 1");
			Move(play, 0, 450);
			play.Do("wait 120");
			Assert.Equal(fase == 5, !clima.chuva.loop);
			Assert.Equal(fase == 6, !clima.chuva.enableEmission);
			Assert.Equal(fase == 5 ? "noite" : "porsol", clima.mainCamera.GetComponent<Skybox>().material.name);
			Assert.Equal(fase == 5, clima.farolAvion.enabled);
			float x = clima.luz.transform.rotation.x;
			Assert.True(fase == 5 ? x <= -0.70f : x >= 0.42f);
			// Ten more steps leave the light rotation where it was.
			play.Do("wait 10");
			Assert.Equal(x, clima.luz.transform.rotation.x);
		}
	}

	[Fact]
	public void EscapePausesTheStageAndBackResumesIt () {
		Play play = Start("Fase-01");
		play.Do("wait 1");
		// Pausing stops time, mutes SFX, shows HUDPause, hides the fire button and turns the plane
		// off. From the pause screen, (610, 430) sets the volume, (70, 75) resumes and (740, 75)
		// returns to the menu with time running.
		play.Do("key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("SFX").audio.mute);
		Assert.NotNull(Find("HUDPause"));
		Assert.False(Find("Bt-Fire").guiTexture.enabled);
		Assert.False(play.avion.enabled);
		play.Do("mouse 610 430");
		play.Do("click");
		Assert.Equal(0.5f, GameController.volMusic, 2);
		play.Do("mouse 70 75");
		play.Do("click");
		Assert.Equal(1, Time.timeScale);
		Assert.True(play.avion.enabled);
		Assert.Null(Find("HUDPause"));
		play.Do("key Escape");
		play.Do("mouse 740 75");
		play.Do("click");
		Assert.Equal("MainMenu", play.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverScreenShootsWithRecoilAndRestarts () {
		// cena is 4, so the restart click after a wait of 10 plays the tiroRev clip and reloads
		// Fase-04 with life back at 3.
		Play play = Start("GameOver", cena: 4, life: -1);
		GameObject over = Find("GameOver");
		play.Do("mouse 400 500");
		Assert.Equal("tiroSound", over.audio.clip.name);
		play.Do("wait 10");
		play.Do("click");
		Assert.Equal("tiroRev", over.animation.clip.name);
		Assert.True(over.animation.isPlaying);
		Assert.Equal("Fase-04", play.scene);
		Assert.Equal(3, GameController.life);
		play.Open("GameOver");
		over = Find("GameOver");
		// RestartGame leads to a GamePlay scene that has no objects.
		over.SendMessage("RestartGame");
		Assert.Contains("no objects for scene GamePlay", play.Do("wait 1"));
	}

	[Fact]
	public void EndingsShowTheTapeTheScreensAndTheScores () {
		// With cena 7 the tape is seated on the first step. The monitor shows matCores by step 131
		// and matRiverRaid by step 261, and Congratulations loads by step 491 with score7 and the
		// matSecret background.
		Play play = Start("Final-Normal", dif: 3, cena: 7);
		GameObject tv = Find("tvMonitor");
		play.Do("wait 1");
		Assert.Null(Find("fitaDeitada"));
		Assert.NotNull(Find("fitaEncaixada"));
		play.Do("wait 130");
		Assert.Equal("matCores", Tv(tv).name);
		play.Do("wait 130");
		Assert.Equal("matRiverRaid", Tv(tv).name);
		play.Do("wait 230");
		Assert.Equal("Congratulations", play.scene);
		Assert.NotNull(Find("score7"));
		Assert.Equal("matSecret", Find("fundo").renderer.material.mainTexture.name);
		Assert.Equal("matRiverRaid", Tv(Find("tvMonitor")).name);
	}

	[Fact]
	public void WinDemoShowsTheFirstThreeScores () {
		// The scene is emptied, and one frame with four score objects set turns the first three on
		// and the fourth off.
		Engine.Clear();
		WinDemoBehaviour win = new GameObject("WinDemo").AddComponent<WinDemoBehaviour>();
		GameObject[] scores = { win.score1 = new GameObject("1"), win.score2 = new GameObject("2"), win.score3 = new GameObject("3"), win.score4 = new GameObject("4") };
		Engine.Frame();
		Assert.Equal(new[] { true, true, true, false }, scores.Select(s => s.activeSelf));
	}
}
