// examples/Play: the host's part, as Unity plays the game. It opens the scenes that the scripts
// load, with their objects, scripts and inspector values, runs the frames of the engine stand-in
// and takes the player's typed commands. Art and sound are blank placeholders named after their
// fields. The game's rules stay in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the open scene and, in a stage, its plane. Engine and Input state is static, so every Play
/// in one process shares it, and a new Play resets it.
/// </summary>
public class Play {
	const string Commands = "commands: key KEY [N] | wait N | mouse X Y | click | touch NAME [N] | tilt X Y [N]";
	public string scene;
	public AvionBehaviour avion;
	// The player is on a touch device (touch and tilt) or at a keyboard.
	bool touchDevice;
	string note = "";

	public static void Main (string[] args) {
		// With no argument the game starts at the intro.
		Play play = new Play(args.Length > 0 ? args[0] : "Intro");
		Console.WriteLine(play.Show());
		string line;
		// Ends when a script sets Engine.quit or the input runs out.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(play.Do(line));
	}

	public Play (string first) {
		// A finished game can leave these set, such as timeScale 0 from the pause menu, so each
		// Play starts unpaused with no key, button, touch or tilt.
		Engine.quit = false;
		Time.timeScale = 1;
		Input.keys.Clear();
		Input.mouse = new bool[3];
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3(0, 0, 0);
		Open(first);
	}

	public string Do (string line) {
		// Repeated spaces are ignored. An empty line has no words and falls to the default, which
		// prints the command list.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// The frame count at word i, or its default.
			int Count (int i, int byDefault) => w.Length > i ? int.Parse(w[i]) : byDefault;
			switch (w.Length > 0 ? w[0] : "") {
			case "key":
				// Case is ignored, so "key w" works. An unknown key name throws ArgumentException.
				KeyCode key = Enum.Parse<KeyCode>(w[1], true);
				touchDevice = false;
				Input.keys.Add(key);
				// The key is held for N frames. Then one more frame runs with it released, so the
				// release happens within this command.
				Frames(Count(2, 1));
				Input.keys.Remove(key);
				Frames(1);
				break;
			case "wait":
				Frames(Count(1, 1));
				break;
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Frames(1);
				break;
			case "click":
				// Found once, before both frames, so the press and the release reach the same
				// object even if the press frame moves things.
				GameObject under = Under();
				// Clicking an on-screen MouseButton counts as touch play. A later "key" command
				// turns it back to keyboard.
				touchDevice |= under != null && under.GetComponent<MouseButton>() != null;
				Step(() => {
					Input.mouse[0] = true;
					if (under != null) {
						under.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
						under.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
					}
				});
				Step(() => {
					Input.mouse[0] = false;
					if (under != null)
						under.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				});
				break;
			case "touch":
				// An unknown name or an object with no GUITexture throws NullReferenceException,
				// which prints the command list.
				Rect r = GameObject.Find(w[1]).guiTexture.pixelInset;
				Vector2 finger = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
				// At least two frames, so there is always a Began and an Ended. For example, 3
				// gives Began, Moved, Ended.
				int frames = Math.Max(Count(2, 3), 2);
				touchDevice = true;
				for (int i = 0; i < frames; i++) {
					TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved;
					Step(() => Input.touches = new[] { new Touch { position = finger, phase = phase } });
				}
				// The finger is lifted so that no touch carries into the next command.
				Input.touches = new Touch[0];
				break;
			case "tilt":
				touchDevice = true;
				Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Frames(Count(3, 1));
				// The device is level again after the tilt.
				Input.acceleration = new Vector3(0, 0, 0);
				break;
			default:
				return Commands;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException) {
			return Commands;
		}
		// A scene loaded in the last frame opens now and runs one frame, so Show reports the new
		// scene.
		if (Engine.levelToLoad != null)
			Step();
		return Show();
	}

	void Frames (int n) {
		// Stops early once a script quits the game.
		for (int i = 0; i < n && !Engine.quit; i++)
			Step();
	}

	// One frame; a scene that a script loaded opens first.
	void Step (Action input = null) {
		// Opens before the input is applied, so the input acts on the new scene's objects.
		if (Engine.levelToLoad != null)
			Open(Engine.levelToLoad);
		// Set every frame, because the touch or keyboard choice can change with any command.
		if (avion != null)
			avion.tabTouch = touchDevice;
		if (input != null)
			input();
		Engine.Frame();
	}

	// An on-screen button under the pointer, else what the main camera's ray hits.
	static GameObject Under () {
		// On-screen buttons win over 3D objects. Among buttons, the first active, enabled hit in
		// Engine.objects order is picked.
		GUITexture g = Engine.objects.Where(o => o.activeSelf).Select(o => o.guiTexture)
			.FirstOrDefault(t => t != null && t.enabled && t.HitTest(Input.mousePosition));
		RaycastHit hit;
		if (g != null)
			return g.gameObject;
		// Scenes with no camera tagged MainCamera can only be clicked through their on-screen
		// buttons.
		if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
			return hit.transform.gameObject;
		return null;
	}

	// One line of what the player would see now.
	public string Show () {
		List<string> parts = new List<string> { "[" + scene + "] pts " + GameController.pontos + " life " + GameController.life
			+ " stage " + GameController.cenaAtual + " dif " + GameController.difficult };
		if (avion != null)
			parts.Add("plane " + avion.transform.position + " acel " + avion.acel.ToString("0.0") + " vel " + avion.vel.ToString("0.00") + " fuel " + avion.fuel);
		List<GameObject> live = Engine.objects.Where(o => o.activeSelf).ToList();
		parts.Add("on: " + string.Join(" ", live.Where(o => o.renderer != null && o.renderer.enabled).Select(o => o.name)));
		parts.Add("tex: " + string.Join(" ", live.Where(o => o.renderer != null && o.renderer.materials.Any(m => m.mainTexture != null))
			.Select(o => o.name + "=" + string.Join(",", o.renderer.materials.Select(m => m.mainTexture)))));
		parts.Add("sound: " + string.Join(" ", live.Where(o => o.audio != null && o.audio.isPlaying && !o.audio.mute).Select(o => o.name + "=" + o.audio.playing)));
		foreach (ScoreLiveBehaviour s in live.Select(o => o.GetComponent<ScoreLiveBehaviour>()).Where(s => s != null))
			parts.Add("lives " + s.live.texture + " score " + Digits(s.score) + " navio " + Digits(s.navio) + " heli " + Digits(s.helicopter) + " jato " + Digits(s.jato));
		foreach (ScoreLoadStageBehaviour s in live.Select(o => o.GetComponent<ScoreLoadStageBehaviour>()).Where(s => s != null))
			parts.Add("stage " + s.stage + ": score " + Digits(s.score) + " lives " + s.live.texture);
		// GUI calls with empty content are left out.
		parts.Add("gui: " + string.Join(", ", GUI.drawn.Where(d => d.content != "")));
		parts.Add(note);
		// A note is shown once and then cleared.
		note = "";
		// Empty parts, such as no note, add no separator.
		return string.Join(" | ", parts.Where(p => p != ""));
	}

	// The digit textures of the shown slots, slot 0 being the units.
	static string Digits (GUITexture[] slots) {
		// Hidden slots are skipped, and the highest slot is printed first. For example, units "5",
		// tens "0" and hundreds "3" print as "305".
		return string.Concat(slots.Where(s => s.enabled).Reverse().Select(s => s.texture));
	}

	public void Open (string name) {
		// Cleared first, so the next Step does not reopen this scene.
		Engine.levelToLoad = null;
		Engine.Clear();
		scene = name;
		// Stays null outside stages. Step and Show check for that.
		avion = null;
		int fase;
		switch (name) {
		case "Intro":
			IntroBehaviour intro = Add<IntroBehaviour>(Obj("Intro"));
			Shows(intro);
			// Lies face up, so raising it brings it toward the camera.
			intro.rescueATARI.transform.rotation = Quaternion.Euler(-90, 0, 0);
			intro.timeTelaRescue = 7;
			intro.timeEndIntro = 10;
			break;
		case "MainMenu":
			Menu("Primary", "Controls", "Creditos", "QuitGame");
			break;
		case "Select-Difficulty":
			Menu("SelectDif1", "SelectDif2", "SelectDif3");
			break;
		case "Control-Touch":
			Menu("MainMenu");
			Add<ControlsTouchBehaviour>(Obj("Controls")).volMusic = Music();
			break;
		case "LoadLevel":
			Menu("FaseStage");
			LevelsBehaviors levels = Add<LevelsBehaviors>(Obj("Levels"));
			GUITexture[] digits = Digits();
			levels.score1 = ScoreStage(1, digits);
			levels.score2 = ScoreStage(2, digits);
			levels.score3 = ScoreStage(3, digits);
			levels.score4 = ScoreStage(4, digits);
			levels.score5 = ScoreStage(5, digits);
			levels.score6 = ScoreStage(6, digits);
			Shows(levels);
			break;
		case "GameOver":
			InicioBehaviour inicio = Menu("Reiniciar", "MainMenu");
			// Here it only takes the buttons' messages.
			inicio.enabled = false;
			GameObject over = Obj("GameOver");
			over.AddComponent<AudioSource>();
			over.AddComponent<Animation>();
			GameOverBehaviour gameOver = Add<GameOverBehaviour>(over);
			// Game over shares the menu's pointer and camera.
			gameOver.meshPosition = inicio.meshPosition;
			gameOver.screenCamera = inicio.screenCamera;
			break;
		case "Final-Normal":
			FinalBehaviour final = Add<FinalBehaviour>(Obj("Final"));
			Shows(final);
			final.timeTelaShow = 2;
			final.timeFitaShow = 4;
			final.timeCongratulations = 8;
			break;
		case "Congratulations":
			Shows(Add<WinSimpleBehaviour>(Obj("Win")));
			break;
		default:
			// Only "Fase-01" to "Fase-08". "Fase-010" parses as 10 and is rejected.
			if (name.StartsWith("Fase-0") && int.TryParse(name.Substring(6), out fase) && fase >= 1 && fase <= 8)
				Stage(fase);
			else
				note = "no objects for scene " + name + ": it opens empty";
			break;
		}
	}

	// Buttons tagged Button in front of the camera, one under the other, sending their method to the menu.
	InicioBehaviour Menu (params string[] methods) {
		Camera cam = MainCamera(0, 0, 0);
		GameObject pointer = Shown("Pointer");
		// The background sits at z 20, behind the buttons at z 10, so the camera ray hits a button
		// first.
		Solid("Fundo", "Untagged", 0, 0, 20, 100, 100, 1);
		GameObject menu = Obj("Menu");
		menu.AddComponent<AudioSource>();
		InicioBehaviour inicio = Add<InicioBehaviour>(menu);
		inicio.meshPosition = pointer.transform;
		inicio.screenCamera = cam;
		note = "buttons at";
		for (int i = 0; i < methods.Length; i++) {
			// Button i is at height 2 - i, so the first is highest.
			ButtonMessageBehaviour b = Add<ButtonMessageBehaviour>(Solid(methods[i], "Button", 0, 2 - i, 10, 3, 0.8f, 1));
			b.nameMessageMethod = methods[i];
			b.target = menu;
			// Reports the screen point over button i as (width/2, height/2 + 100·(2 - i)). The
			// first button is 200 pixels above the centre, and each next one is 100 lower.
			note += " " + methods[i] + " " + Screen.width / 2 + "," + (Screen.height / 2 + 100 * (2 - i));
		}
		return inicio;
	}

	// The stage: the river from the runway to the bridge, the same layout for every stage.
	void Stage (int fase) {
		Camera cam = MainCamera(0, 10, -10);
		// ClimaBehaviour changes this camera's Skybox material.
		cam.gameObject.AddComponent<Skybox>();
		GameObject music = Music();
		GameObject sfx = Obj("SFX");
		sfx.AddComponent<AudioSource>();
		Add<SoundControlBehaviour>(Obj("SoundControl")).volMusic = music;

		GameObject plane = Solid("Aviao", "Player", 0, 1, 0, 2, 1, 2);
		plane.AddComponent<AudioSource>();
		plane.AddComponent<Animation>();
		plane.AddComponent<Rigidbody>();
		avion = Add<AvionBehaviour>(plane);
		HUDController hud = Add<HUDController>(plane);
		TouchControl touch = Add<TouchControl>(plane);
		PauseGameBehaviour pause = Add<PauseGameBehaviour>(plane);

		string[] names = { "Bt-Left", "Bt-Righ", "Bt-Up", "Bt-Down", "Bt-Fire" };
		touch.botoes = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			GameObject bt = Obj(names[i]);
			GUITexture g = bt.AddComponent<GUITexture>();
			// Buttons are 80 pixels square and 90 apart, from x 10 and y 110. Bt-Up covers x 190
			// to 270 and y 110 to 190.
			g.pixelInset = new Rect(10 + 90 * i, 110, 80, 80);
			g.texture = new Texture2D { name = names[i] };
			if (i == 0)
				Add<TouchManager>(bt);
			else
				Add<TouchLogic>(bt);
			Add<MouseButton>(bt);
			touch.botoes[i] = bt;
		}
		// The manager gets one entry per button, in the order of names.
		touch.botoes[0].GetComponent<TouchManager>().touches2Manage = touch.botoes.Select(b => b.GetComponent<TouchLogic>()).ToArray();

		pause.HUDPause = Shown("HUDPause");
		// Hidden until the game pauses.
		pause.HUDPause.SetActive(false);
		pause.volMusic = music;
		pause.volSFX = sfx;
		pause.direction = Obj("Direcao").AddComponent<GUITexture>();
		pause.munch = Obj("Manche").AddComponent<GUITexture>();
		pause.fire = touch.botoes[4].guiTexture;
		pause.avion = avion;

		hud.avion = avion;
		hud.fase = fase;
		hud.timeLose = 2;
		hud.motorAviao = Obj("Motor");
		hud.motorAviao.AddComponent<AudioSource>().clip = new AudioClip { name = "motorAviao" };

		GameObject explosao = Boom("Explosao");
		GameObject shot = Engine.Prefab("Tiro");
		shot.tag = "NoDamage";
		shot.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 2);
		TiroBehaviour tiro = Add<TiroBehaviour>(shot);
		tiro.vel = 2;
		tiro.explosao = explosao;
		tiro.explosaoPonte = Boom("ExplosaoPonte");
		tiro.explosaoGas = Boom("ExplosaoGas");

		// The bridge is at z 700, past the runway at z 620.
		GameObject ponte = Solid("Ponte", "Ponte", 0, 3, 700, 10, 2, 2);
		Add<PonteBehaviour>(ponte).pts = 500;
		Shown("Pista", 0, 0, 620);
		Light farol = Obj("Farol").AddComponent<Light>();

		avion.avion = avion;
		avion.tiro = tiro;
		avion.mira = plane.transform;
		avion.ponteFinal = ponte.transform;
		avion.explosao = explosao;
		avion.explosaoPonte = tiro.explosaoPonte;
		avion.chamas = Boom("Chamas");
		avion.farolAvion = farol;
		avion.timeTiro = 0.2f;
		avion.timeSndGas = 0.5f;
		// Enemies sit at z 200, 260 and 320 and are worth 30, 100 and 60 points.
		avion.difEasy = Enemy("Navio", 200, 30);
		avion.difNormal = Enemy("Jato", 260, 100);
		avion.difHard = Enemy("Helicopter", 320, 60);

		// Walls at x -6 and 6 each run from z -50 to 750.
		Solid("Parede-E", "Parede", -6, 3, 350, 1, 10, 800);
		Solid("Parede-D", "Parede", 6, 3, 350, 1, 10, 800);
		Solid("Ilha", "Parede", -3, 3, 380, 2, 2, 2);
		Add<GasBehaviour>(Solid("Gas", "Gas", 3.5f, 3, 420, 1, 2, 2)).pts = 80;
		// A trigger spanning z 405 to 435 around the fuel tank.
		Solid("Gas-Zona", "Gas", 2, 3, 420, 6, 4, 30, true);
		Add<PecasBehaviour>(Solid("Pecas", "Pecas", 0, 3, 460, 1, 2, 1, true)).pts = 200;

		ClimaBehaviour clima = Add<ClimaBehaviour>(Obj("Clima", 0, 3, 500));
		clima.avion = avion;
		clima.mainCamera = cam;
		clima.luz = Obj("Sol").AddComponent<Light>();
		clima.farolAvion = farol;
		clima.chuva = Obj("Chuva").AddComponent<ParticleSystem>();
		// Stages 4 and 5 turn the lights on and flip the sun's rotation.
		clima.acende = fase == 4 || fase == 5;
		clima.luzRotX = clima.acende ? -1 : 1;
		clima.distClima = 60;

		ScoreLiveBehaviour score = Add<ScoreLiveBehaviour>(Obj("HUD"));
		score.n = Digits();
		score.live = Slots("Vidas", 1)[0];
		score.score = Slots("Score", 10);
		score.navio = Slots("Navios", 3);
		score.helicopter = Slots("Helicopters", 3);
		score.jato = Slots("Jatos", 3);
		score.miraSnd = Obj("Mira");
		score.miraSnd.AddComponent<AudioSource>().clip = new AudioClip { name = "miraSnd" };
	}

	// An enemy patrolling across the river, its two meshes hidden until it comes near.
	GameObject Enemy (string tag, float z, int pts) {
		GameObject enemy = Solid(tag, tag, 0, 3, z, 2, 2, 2);
		MoviesBehaviours m = Add<MoviesBehaviours>(enemy);
		m.avion = avion;
		m.mesh = enemy;
		m.meshDir = Shown(tag + "-Dir");
		m.meshEsq = Shown(tag + "-Esq");
		m.meshDir.SetActive(false);
		m.meshEsq.SetActive(false);
		m.init = -3;
		m.end = 8;
		m.vel = 3;
		m.pts = pts;
		return enemy;
	}

	GameObject ScoreStage (int stage, GUITexture[] digits) {
		GameObject o = Shown("score" + stage);
		ScoreLoadStageBehaviour s = Add<ScoreLoadStageBehaviour>(o);
		s.stage = stage;
		s.n = digits;
		s.live = Slots("live" + stage, 1)[0];
		s.score = Slots("score" + stage + "-", 10);
		return o;
	}

	static Camera MainCamera (float x, float y, float z) {
		GameObject cam = Obj("Camera", x, y, z);
		cam.tag = "MainCamera";
		return cam.AddComponent<Camera>();
	}

	static GameObject Music () {
		GameObject music = Obj("Music");
		music.AddComponent<AudioSource>().loop = true;
		return music;
	}

	// The digit textures "0" to "9", hidden: the scripts copy them into their slots.
	static GUITexture[] Digits () {
		GUITexture[] n = Slots("n", 10);
		for (int k = 0; k < n.Length; k++) {
			// Digit k gets a texture named "k", which the scripts copy into their visible slots.
			n[k].texture = new Texture2D { name = "" + k };
			n[k].enabled = false;
		}
		return n;
	}

	static GUITexture[] Slots (string name, int count) {
		// Named with the slot index, from "Score0" to "Score9".
		return Enumerable.Range(0, count).Select(k => Obj(name + k).AddComponent<GUITexture>()).ToArray();
	}

	static GameObject Boom (string name) {
		GameObject boom = Engine.Prefab(name);
		boom.AddComponent<Renderer>();
		Add<DestroyAfterTimeBehaviour>(boom);
		return boom;
	}

	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// An object that shows: a renderer with blank materials, three for a TV.
	static GameObject Shown (string name, float x = 0, float y = 0, float z = 0, int materials = 1) {
		GameObject o = Obj(name, x, y, z);
		o.AddComponent<Renderer>().materials = Enumerable.Range(0, materials).Select(i => new Material()).ToArray();
		return o;
	}

	static GameObject Solid (string name, string tag, float x, float y, float z, float sx, float sy, float sz, bool trigger = false) {
		GameObject o = Obj(name, x, y, z);
		o.tag = tag;
		Collider c = o.AddComponent<Collider>();
		c.size = new Vector3(sx, sy, sz);
		c.isTrigger = trigger;
		return o;
	}

	// The script, with a blank Texture, Material, AudioClip or AnimationClip named after each such field.
	static T Add<T> (GameObject o) where T : MonoBehaviour, new() {
		T script = o.AddComponent<T>();
		// Only public instance fields are filled. A field that already has a value keeps it.
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.GetValue(script) == null && (typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Material)
				|| f.FieldType == typeof(AudioClip) || f.FieldType == typeof(AnimationClip))) {
				// Each such field type needs a parameterless constructor.
				Object blank = (Object)Activator.CreateInstance(f.FieldType);
				blank.name = f.Name;
				f.SetValue(script, blank);
			}
		return script;
	}

	// Shown objects for the script's empty GameObject and Renderer fields, named after them.
	static void Shows (MonoBehaviour script) {
		// Only fields still null are filled. "tvMonitor" gets three materials because its screen
		// is the third, and the tests read materials[2].
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
			if (f.FieldType == typeof(GameObject))
				f.SetValue(script, Shown(f.Name, 0, 0, 6, f.Name == "tvMonitor" ? 3 : 1));
			else if (f.FieldType == typeof(Renderer))
				f.SetValue(script, Shown(f.Name).renderer);
	}
}
