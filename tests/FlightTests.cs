/*
 * Plays the flying stage through the text commands that Play.Do takes (keys, mouse, clicks,
 * touches, tilt and waits, each with an optional count) and checks the plane and its controls
 * after each step. Every test begins with Game.Start, which writes GameController's static fields
 * first, so no test depends on what an earlier one left. Some tests replace Input.touches directly
 * to hold several fingers at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class FlightTests {
	[Fact]
	public void PlaneTaxisUnderWUntilItTakesOff () {
		Play play = Start("Fase-01");
		play.Do("key W 200");
		Assert.True(play.avion.rigidbody.useGravity);
		// While taxiing, the height follows acel as y = 1 + acel / 20: acel 10 gives 1.5. The
		// comparison uses three decimals.
		Assert.Equal(1 + play.avion.acel / 20, play.avion.transform.position.y, 3);
		play.Do("key W 60");
		// Sixty more steps of W bring acel to at least 25, and the plane then leaves gravity and
		// holds a fixed height of 3.
		Assert.True(play.avion.acel >= 25);
		Assert.False(play.avion.rigidbody.useGravity);
		Assert.Equal(3, play.avion.transform.position.y);
	}

	[Fact]
	public void PlayThroughFromTheIntroReachesAStageAndTakesOff () {
		// dif, cena and life all start at 0, so the later asserts show that the menu clicks set
		// life to 3 and difficult to 1.
		Play play = Start("Intro", dif: 0, cena: 0, life: 0);
		play.Do("wait 620");
		Assert.Equal("MainMenu", play.scene);
		play.Do("mouse 400 500");
		play.Do("click");
		Assert.Equal("Select-Difficulty", play.scene);
		Assert.Equal(3, GameController.life);
		play.Do("click");
		Assert.Equal("LoadLevel", play.scene);
		Assert.Equal(1, GameController.difficult);
		string shown = play.Do("click");
		// The text returned by the click that loads the stage begins with the stage name in
		// brackets.
		Assert.StartsWith("[Fase-01]", shown);
		play.Do("key W 260");
		Assert.Equal(3, play.avion.transform.position.y);
	}

	[Fact]
	public void TouchButtonsFlyThePlane () {
		Play play = Start("Fase-01");
		TouchControl control = play.avion.GetComponent<TouchControl>();
		play.Do("touch Bt-Up 260");
		Assert.False(play.avion.rigidbody.useGravity);
		play.Do("wait 1");
		// One wait after Bt-Up is let go, the control's acel is back to 0.
		Assert.Equal(0, control.acel);
		play.Do("touch Bt-Left 4");
		Assert.True(play.avion.transform.position.x < -0.5f);
		Assert.Equal("viraE", play.avion.animation.clip.name);
		play.Do("touch Bt-Fire 15");
		Assert.Contains(Engine.objects, o => o.name == "Tiro(Clone)");
		MouseButton fire = Find("Bt-Fire").GetComponent<MouseButton>();
		Assert.Equal(" _ _ _ _ _ _ ", fire.strName);
		Assert.Contains("Label  _ _ _ _ _ _ ", play.Show());

		// Two fingers hold two buttons, and lifting one lets only its button go.
		Touch Finger (string button, TouchPhase phase) {
			// The touch is placed one pixel inside the button's pixelInset corner, so it falls on
			// that button.
			Rect r = Find(button).guiTexture.pixelInset;
			return new Touch { position = new Vector2(r.x + 1, r.y + 1), phase = phase };
		}
		// Moved on Bt-Up still counts as holding it, and Began on Bt-Fire presses it.
		Input.touches = new[] { Finger("Bt-Up", TouchPhase.Moved), Finger("Bt-Fire", TouchPhase.Began) };
		play.Do("wait 2");
		Assert.Equal(1, control.acel);
		Assert.True(control.tiro);
		// Ended lets Bt-Up go and drops acel to 0, while Moved keeps Bt-Fire, and so tiro, held.
		Input.touches = new[] { Finger("Bt-Up", TouchPhase.Ended), Finger("Bt-Fire", TouchPhase.Moved) };
		play.Do("wait 2");
		Assert.Equal(0, control.acel);
		Assert.True(control.tiro);
	}

	[Fact]
	public void MouseButtonPressesReachThePlane () {
		Play play = Start("Fase-01");
		// The point (230, 150) is expected to land on a control that raises acel.
		play.Do("mouse 230 150");
		play.Do("click");
		Assert.True(play.avion.acel > 0);
	}

	[Fact]
	public void TouchEndingLowersTheWatchedIndicesAboveIt () {
		Play play = Start("Fase-01");
		TouchLogic[] watched = Find("Bt-Left").GetComponent<TouchManager>().touches2Manage;
		for (int i = 0; i < watched.Length; i++)
			watched[i].touch2Watch = i;
		// Each watched entry starts on its own index, 0 to 4, with currTouch at 4.
		TouchLogic.currTouch = 4;
		play.Do("touch Bt-Left 2");
		// The starting indices 0,1,2,3,4 become 0,0,1,2,3: every index above 0 drops by one and
		// index 0 stays.
		Assert.Equal(new[] { 0, 0, 1, 2, 3 }, watched.Select(t => t.touch2Watch));
	}

	[Fact]
	public void TiltChosenOnTheControlsScreenSteersAndThePauseMenuFlipsItBack () {
		Play play = Start("Control-Touch");
		play.Do("mouse 600 300");
		play.Do("click");
		Assert.True(GameController.tabAceel);
		play.Open("Fase-01");
		// Tilting with x 0 for 300 steps is enough to take off, and tilting with x 1 then moves
		// the plane right past x = 1.
		play.Do("tilt 0 -0.3 300");
		Assert.True(play.avion.tabAceel);
		Assert.False(play.avion.rigidbody.useGravity);
		play.Do("tilt 1 -0.3 20");
		Assert.True(play.avion.transform.position.x > 1);
		play.Do("key Escape");
		play.Do("mouse 590 355");
		play.Do("click");
		// The pause menu click changes only GameController's flag. The plane keeps its own copy
		// until the resume click, which also brings timeScale back to 1.
		Assert.False(GameController.tabAceel);
		Assert.True(play.avion.tabAceel);
		play.Do("mouse 70 75");
		play.Do("click");
		Assert.False(play.avion.tabAceel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ReleasingALeftTurnLevelsThePlane () {
		Play play = Start("Fase-01");
		TakeOff(play);
		play.Do("key A 5");
		Assert.Equal("viraN", play.avion.animation.clip.name);
	}

	[Fact]
	public void LowFuelAlarmPlaysItsOwnClip () {
		Play play = Start("Fase-01");
		play.Do("wait 1");
		// The clip is preset to sndFuel, so the assert shows that low fuel (8) makes the alarm
		// clip play in its place.
		play.avion.audio.clip = play.avion.sndFuel;
		play.avion.fuel = 8;
		play.Do("wait 1");
		Assert.Equal("sndFuelEmpt", play.avion.audio.playing.name);
	}

	[Fact]
	public void PecasPickupAddsItsPoints () {
		Play play = Start("Fase-01");
		TakeOff(play);
		// At z = 450 the pickup is expected to add 200 points, vanish and play sndFuel.
		Move(play, 0, 450);
		play.Do("wait 30");
		Assert.Equal(200, GameController.pontos);
		Assert.Null(Find("Pecas"));
		Assert.Equal("sndFuel", play.avion.audio.playing.name);
	}
}
