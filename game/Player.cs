/*
 * Runs the game as a console program: Main reads one command per line, Run turns it into a click,
 * held input axes, a wait or a quit and then advances the engine's frame loop, and Show prints the
 * scene, the latest labels and every object's state. Begin must come first, because it installs
 * Build as the engine's scene builder and loads Main. Each later scene load by the game's scripts
 * is built on the next Engine.Step. Build puts together the menu, the two level selects and the
 * levels, and NewButton ties a Button's click to a call on its script.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Does the engine's part for the game: builds each scene from the game's scripts, as the editor's
/// scenes would, and feeds typed commands to it, printing the screen after each.
/// </summary>
public static class Player {

	public static void Main () {
		Begin ();
		Show ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (Run (line))
				Show ();
			else
				Console.WriteLine ("unknown: " + line);
		}
		// Input that ends without a quit still goes through Application.Quit, so the preferences
		// are written just as a quit would write them.
		if (!Engine.quit)
			Application.Quit ();
	}

	public static void Begin () {
		Engine.build = Build;
		// LoadLevel only records the name; this Step then builds Main through Build and gives its
		// scripts their first calls.
		Application.LoadLevel ("Main");
		Engine.Step ();
	}

	/// <summary>
	/// Runs one command: click NAME, move H V, wait S or quit. False, with nothing changed, when
	/// the command or its object is unknown.
	/// </summary>
	public static bool Run (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var target = words.Length == 2 ? GameObject.Find (words[1]) : null;
		// Each accepted command advances at least one frame, so a click that loads a scene is
		// already built when Show prints. Wait sets its own count and quit sets none.
		int frames = 1;
		if (words.Length == 2 && words[0] == "click" && target != null) {
			// A button that is not interactable ignores the click, but the command still counts as
			// run. An object without a Button, such as Play or the normal select's Back, gets
			// OnMouseDown instead.
			var button = target.GetComponent<Button> ();
			if (button != null)
				button.Click ();
			else
				target.SendMessage ("OnMouseDown");
		} else if (words.Length == 3 && words[0] == "move" && float.TryParse (words[1], out var h) && float.TryParse (words[2], out var v)) {
			Engine.axes["Horizontal"] = h;
			Engine.axes["Vertical"] = v;
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], out var seconds)) {
			// The wait is divided by the 0.02 s step and rounded: 2.5 gives 125 frames, 0.01 gives
			// none, and a negative wait runs none.
			frames = (int) Math.Round (seconds / Engine.step);
		} else if (words.Length == 1 && words[0] == "quit") {
			Application.Quit ();
			frames = 0;
		} else {
			return false;
		}
		for (int i = 0; i < frames; i++)
			Engine.Step ();
		return true;
	}

	static void Show () {
		Console.WriteLine ("== " + Application.loadedLevelName);
		foreach (var label in Engine.labels)
			Console.WriteLine ("label: " + label);
		foreach (var go in GameObject.all) {
			var button = go.GetComponent<Button> ();
			var text = go.GetComponent<Text> ();
			var source = go.GetComponent<AudioSource> ();
			var body = go.GetComponent<Rigidbody2D> ();
			Console.WriteLine ("  " + go.name
				+ (button == null ? "" : button.interactable ? " [on]" : " [off]")
				+ (text == null ? "" : " \"" + text.text + "\"")
				+ (source != null && source.isPlaying ? " playing " + source.clip.name : "")
				+ (body == null ? "" : " velocity (" + body.velocity.x + ", " + body.velocity.y + ")"));
		}
	}

	public static void Build (string scene) {
		if (scene == "Main") {
			new GameObject ("EstadoJuego").AddComponent<EstadoJuego> ();
			var music = new GameObject ("Music");
			music.AddComponent<AudioSource> ();
			music.AddComponent<Audio> ().myMusic = new [] { new AudioClip ("Tema1", 20), new AudioClip ("Tema2", 30), new AudioClip ("Tema3", 25) };
			var sonido = music.AddComponent<MantenerSonido> ();
			sonido.sonido = music;
			sonido.NivelSonido = 1;
			new GameObject ("Play").AddComponent<Play> ();
			NewButton<MainLevel> ("MainLevel", s => s.gameObject.SendMessage ("OnClick")).mySound = music;
			NewButton<MainLevelSurvival> ("MainLevelSurvival", s => s.gameObject.SendMessage ("OnClick")).mySound = music;
			NewButton<Apagar> ("Quit", s => s.QuitGame ());
		} else if (scene == "MainLevel" || scene == "MainLevelSurvival") {
			bool survival = scene == "MainLevelSurvival";
			var buttons = new Button[10];
			for (int i = 1; i <= 10; i++) {
				var level = (survival ? "Survival" : "Level") + i;
				// level is declared inside the loop, so each button's click names its own scene.
				// Only survival buttons get the tags Button1 to Button10.
				buttons[i - 1] = NewButton<CangeScene> (level, s => s.ChangeToScene (level), survival ? "Button" + i : null).GetComponent<Button> ();
			}
			if (survival) {
				new GameObject ("CNiveles").AddComponent<CNiveles> ();
				NewButton<CangeSceneBack> ("Back", s => s.ChangeToSceneBack ("Main"));
			} else {
				new GameObject ("ControlBotones").AddComponent<ControlBotones> ().Boton_array = buttons;
				new GameObject ("Back").AddComponent<Main> ();
			}
		} else {
			bool survival = scene.StartsWith ("Survival");
			// The number follows the 8 letters of Survival or the 5 of Level: Survival10 gives 10
			// and Level3 gives 3. Any other scene name fails here in Substring or int.Parse.
			int nivel = int.Parse (scene.Substring (survival ? 8 : 5));
			var player = new GameObject ("Player");
			player.AddComponent<Rigidbody2D> ();
			var movement = player.AddComponent<MovementJoy> ();
			movement.joystick = new GameObject ("Joystick").AddComponent<Joystick> ();
			movement.useAxisInput = survival;
			var ball = new GameObject ("Ball");
			ball.AddComponent<Rigidbody2D> ();
			ball.AddComponent<SquareBall> ();
			var timer = new GameObject ("Timer");
			if (survival) {
				var tiempo = timer.AddComponent<ControlTiempoSurvival> ();
				tiempo.wnivel = nivel;
				tiempo.scoreText = new GameObject ("HighScore").AddComponent<Text> ();
			} else {
				timer.AddComponent<ControlTiempo> ().wnivel = nivel;
			}
			NewButton<CangeSceneBack> ("Back", s => s.ChangeToSceneBack (survival ? "MainLevelSurvival" : "MainLevel"));
		}
	}

	// A button object whose click calls into the script T on it.
	static T NewButton<T> (string name, Action<T> onClick, string tag = null) where T : Component, new() {
		var go = new GameObject (name) { tag = tag };
		var script = go.AddComponent<T> ();
		// The handler closes over this object's T. The script rather than the object is returned,
		// so Build can set its fields.
		go.AddComponent<Button> ().onClick = () => onClick (script);
		return script;
	}
}
