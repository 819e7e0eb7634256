/*
 * Plays the game through Player's commands and checks scene flow, saved preferences, timers, music
 * and movement against the frame loop's state. The constructor clears the engine and the in-memory
 * preferences before each test. Play then starts at Main and fails at the first command Run
 * rejects. Tests set preferences between the two, so the first scene's scripts already find them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the game through the player's scenes on the stand-in's frame loop. The engine's
// statics are shared, and xunit runs the tests of one class one at a time.
public class GameTests {

	public GameTests () {
		Engine.Reset ();
	}

	static void Play (params string[] lines) {
		Player.Begin ();
		foreach (var line in lines)
			Assert.True (Player.Run (line), line);
	}

	/// <summary>
	/// This throws a NullReferenceException when no object has the name, since GameObject.Find then
	/// gives null.
	/// </summary>
	static T Find<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	[Fact]
	public void PlayOpensLevelSelect () {
		Play ("click Play");
		Assert.Equal ("MainLevel", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("MainLevel")]
	[InlineData ("MainLevelSurvival")]
	public void MenuButtonStopsMusicAndOpensItsScene (string button) {
		Play ();
		var music = Find<AudioSource> ("Music");
		Player.Run ("click " + button);
		Assert.Equal (button, Application.loadedLevelName);
		Assert.False (music.isPlaying);
		Assert.Null (GameObject.Find ("Music"));
	}

	[Fact]
	public void ScenesChangeByName () {
		Play ("click Play", "click Level1");
		Assert.Equal ("Level1", Application.loadedLevelName);
		Player.Run ("click Back");
		Assert.Equal ("MainLevel", Application.loadedLevelName);
		Player.Run ("click Back");
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void QuitSavesPreferencesAndEnds () {
		// Deleting the file first means the assertion can only pass on what Quit wrote.
		File.Delete (PlayerPrefs.path);
		PlayerPrefs.SetInt ("nivelMax", 3);
		Play ("click Quit");
		Assert.True (Engine.quit);
		Assert.Contains ("nivelMax\t3", File.ReadAllLines (PlayerPrefs.path));
	}

	[Fact]
	public void LevelSelectOpensOneLevelPastTheBest () {
		PlayerPrefs.SetInt ("nivelMax", 2);
		Play ("click Play");
		// With a best of 2, Level1 to Level3 are open and Level4 to Level10 are off.
		for (int i = 1; i <= 10; i++)
			Assert.Equal (i <= 3, Find<Button> ("Level" + i).interactable);
	}

	[Fact]
	public void SurvivalSelectOpensUpToTheBest () {
		PlayerPrefs.SetInt ("nivelMax", 3);
		Play ("click MainLevelSurvival");
		// A best of 3 opens Survival1 to Survival3, with no extra level past the best as in the
		// normal select.
		for (int i = 1; i <= 10; i++)
			Assert.Equal (i <= 3, Find<Button> ("Survival" + i).interactable);
	}

	[Fact]
	public void SurvivalSelectThrowsWhenALockedButtonIsMissing () {
		// Begin would put Player.Build back, so Main is loaded by hand. The wrapper builds each
		// scene normally and then removes the Button5 tag, which only the survival select sets.
		Engine.build = scene => {
			Player.Build (scene);
			var button = GameObject.FindGameObjectWithTag ("Button5");
			if (button != null)
				button.tag = null;
		};
		Application.LoadLevel ("Main");
		Engine.Step ();
		Assert.ThrowsAny<System.Exception> (() => Player.Run ("click MainLevelSurvival"));
	}

	[Theory]
	[InlineData (1, 2)]
	[InlineData (3, 3)]
	public void TimedLevelCountsDownThenRaisesTheBest (int saved, int expected) {
		PlayerPrefs.SetInt ("nivelMax", saved);
		Play ("click Play", "click Level2");
		// Level2 starts at 15 and shows 14 after 2.5 s (125 frames). After 14 s more the level has
		// ended back at the select. The best rises from 1 to 2 but stays at 3.
		Assert.Equal ("15", Engine.labels.Single ());
		Player.Run ("wait 2.5");
		Assert.Equal ("14", Engine.labels.Single ());
		Player.Run ("wait 14");
		Assert.Equal ("MainLevel", Application.loadedLevelName);
		Assert.Equal (expected, EstadoJuego.estadoJuego.nivelMax);
		Assert.Equal (expected, PlayerPrefs.GetInt ("nivelMax", 0));
	}

	[Fact]
	public void SurvivalLevelCountsUpAndKeepsTheBest () {
		PlayerPrefs.SetInt ("nivelMax", 2);
		PlayerPrefs.SetFloat ("HiScore2", 1.5f);
		Play ("click MainLevelSurvival", "click Survival2");
		// The saved best shows at once, and the stored best is unchanged while the timer is below
		// it. After 2 s more the stored best follows the timer.
		Assert.Equal ("High Score: 1.5", Find<Text> ("HighScore").text);
		Player.Run ("wait 1.55");
		Assert.Equal ("0.5", Engine.labels.Single ());
		Assert.Equal (1.5f, PlayerPrefs.GetFloat ("HiScore2"));
		Player.Run ("wait 2");
		Assert.Equal ("2.5", Engine.labels.Single ());
		Assert.Equal (Find<ControlTiempoSurvival> ("Timer").timer, PlayerPrefs.GetFloat ("HiScore2"));
	}

	[Fact]
	public void GameStateLoadsAndStaysOne () {
		Play ();
		Assert.Equal (1, EstadoJuego.estadoJuego.nivelMax);
		var first = EstadoJuego.estadoJuego;
		Player.Run ("click Play");
		Player.Run ("click Back");
		Assert.Equal ("Main", Application.loadedLevelName);
		Assert.Same (first, EstadoJuego.estadoJuego);
		// Build makes a new EstadoJuego each time Main loads, yet only the first one remains and
		// stays the shared instance.
		Assert.Single (GameObject.all, go => go.name == "EstadoJuego");
		Engine.Reset ();
		PlayerPrefs.SetInt ("nivelMax", 5);
		Play ();
		Assert.Equal (5, EstadoJuego.estadoJuego.nivelMax);
	}

	[Fact]
	public void MusicPlaysTheFirstClipThenAnother () {
		Play ();
		var source = Find<AudioSource> ("Music");
		Assert.Equal ("Tema1", source.clip.name);
		Assert.True (source.isPlaying);
		// Tema1 lasts 20 s, so after 21 s a clip from myMusic is still playing.
		Player.Run ("wait 21");
		Assert.True (source.isPlaying);
		Assert.Contains (source.clip, Find<Audio> ("Music").myMusic);
	}

	[Fact]
	public void KeptMusicSurvivesLoadsAndDropsItsCopy () {
		Play ();
		var music = GameObject.Find ("Music");
		Player.Run ("click Play");
		Assert.Same (music, GameObject.Find ("Music"));
		Player.Run ("click Back");
		// Returning to Main builds a second Music object, but only the kept one remains, and it is
		// still playing.
		Assert.Single (GameObject.all, go => go.name == "Music");
		Assert.True (music.GetComponent<AudioSource> ().isPlaying);
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (2, false)]
	public void KeptMusicPlaysOnlyAtLevelOne (int nivelSonido, bool playing) {
		var music = new GameObject ("Music");
		var source = music.AddComponent<AudioSource> ();
		source.clip = new AudioClip ("Tema1", 20);
		// At level 1 a stopped source is started, and at level 2 a playing one is stopped, each
		// within one Step.
		if (!playing)
			source.Play ();
		var sonido = music.AddComponent<MantenerSonido> ();
		sonido.sonido = music;
		sonido.NivelSonido = nivelSonido;
		Engine.Step ();
		Assert.Equal (playing, source.isPlaying);
	}

	[Theory]
	[InlineData ("Play", "Level1", 0f)]
	[InlineData ("MainLevelSurvival", "Survival1", 5f)]
	public void JoystickSetsVelocityAndKeyboardKeepsIt (string menu, string level, float kept) {
		Play ("click " + menu, "click " + level, "move 1 -0.5");
		var body = Find<Rigidbody2D> ("Player");
		// An axis value of 1 gives a speed of 5. When the axes return to 0, the normal level
		// stops, while the survival level keeps its last velocity.
		Assert.Equal ((5f, -2.5f), (body.velocity.x, body.velocity.y));
		Player.Run ("move 0 0");
		Assert.Equal ((kept, -kept / 2), (body.velocity.x, body.velocity.y));
	}

	[Fact]
	public void BallWaitsASecondThenIsPushed () {
		Play ("click Play", "click Level1", "wait 0.9");
		var body = Find<Rigidbody2D> ("Ball");
		Assert.Equal (0f, body.velocity.x);
		Player.Run ("wait 0.2");
		// Only the size of x is checked, and y must stay one eighth of x.
		Assert.Equal (1.6f, System.Math.Abs (body.velocity.x), 3);
		Assert.Equal (body.velocity.x / 8, body.velocity.y, 3);
	}
}
