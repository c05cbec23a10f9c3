// The start: does the host's part for the game's scripts on the stand-in engine. It builds each level's
// objects, loads level 0, then reads standard input line by line: a number lets that many seconds pass,
// any other line is typed key by key (<return>, <enter>, <escape>, <click> for the music button), and a
// status line tells what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Program
{
	/// <summary>
	/// Length of one simulated frame in seconds; Wait turns seconds into whole frames of this size,
	/// so 1 s is 50 frames and the 0.1 s gap after a key is 5.
	/// </summary>
	public const float Frame = 0.02f;
	/// <summary>
	/// The camera effects that Status reports, in this order; Game adds all seven switched off, and
	/// only the enabled ones are named.
	/// </summary>
	static readonly Type[] effects = { typeof(ColorCorrectionCurves), typeof(Grayscale), typeof(Fisheye), typeof(Twirl), typeof(VignetteAndChromaticAberration), typeof(MotionBlur), typeof(ScreenOverlay) };

	public static void Main()
	{
		Boot();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Line(line);
			Console.WriteLine(Status());
		}
		if (Application.hasQuit)
			Console.WriteLine("quit");
	}

	// A new game on the menu.
	public static void Boot()
	{
		SceneManager.Reset();
		// LoadScene clears the scene and then runs the builder stored under the level index; the
		// menu and game-over screens share Menu, and both game levels share Game.
		SceneManager.builders[0] = () => Menu(0);
		SceneManager.builders[1] = Game;
		SceneManager.builders[2] = () => Menu(2);
		SceneManager.builders[3] = Game;
		SceneManager.LoadScene(0);
	}

	public static void Line(string line)
	{
		// Invariant culture makes a dot the decimal point whatever the machine's locale, so "0.5"
		// waits half a second; surrounding spaces are ignored only when the line is a number.
		if (float.TryParse(line.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Wait(seconds);
		else
		{
			Type(line);
			// The extra second gives the scene 50 more frames after the last key before the caller
			// prints Status.
			Wait(1);
		}
	}

	// One key per frame, 0.1 s apart.
	public static void Type(string keys)
	{
		for (int i = 0; i < keys.Length && !Application.hasQuit; i++)
		{
			string key = keys[i] == ' ' ? "space" : keys[i].ToString();
			// The first '>' at or after i closes a bracketed name: in "<return>a" the key "return"
			// is pressed and i jumps to that '>', so the loop goes on at 'a'; a '<' with no later
			// '>' is pressed as itself.
			int end = keys.IndexOf('>', i);
			if (keys[i] == '<' && end > i)
			{
				key = keys.Substring(i + 1, end - i - 1);
				i = end;
			}
			// Only the menu levels build an object tagged mu_tag, so <click> is meant for levels 0
			// and 2.
			if (key == "click")
				GameObject.FindGameObjectWithTag("mu_tag").SendMessage("OnMouseDown");
			else
				Input.Press(key);
			// Input.pressed is cleared after every frame, so each key is down only in the first of
			// these five frames.
			Wait(0.1f);
		}
	}

	public static void Wait(float seconds)
	{
		// Rounds seconds / Frame: 0.5 s gives 25 frames, and anything under about 0.01 s gives
		// none.
		for (int n = (int)Math.Round(seconds / Frame); n > 0 && !Application.hasQuit; n--)
			SceneManager.Step(Frame);
	}

	public static string Status()
	{
		// Visible texts only: alpha 0 leaves out labels that have not faded in yet, and the
		// fade_and_destroy filter leaves out anything copied from LetterPrefab, which carries that
		// script.
		var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.color.a > 0 && t.GetComponent<fade_and_destroy>() == null).Select(t => $"{t.name} \"{t.text}\"");
		// Both enemy kinds are listed by name and position rounded to one decimal, with the
		// invariant format keeping dots in the numbers.
		var enemies = UnityEngine.Object.FindObjectsOfType<enemy_normal_controller>().Cast<Component>().Concat(UnityEngine.Object.FindObjectsOfType<enemy_word>())
			.Select(e => FormattableString.Invariant($"{e.name} ({e.transform.position.x:0.0}, {e.transform.position.y:0.0})"));
		var camera = GameObject.FindGameObjectWithTag("MainCamera");
		// The null-conditional copes with a scene that has no MainCamera; on level 0 the camera
		// has no effects, so the list stays empty.
		var on = effects.Where(e => camera?.GetComponent(e) is Behaviour b && b.enabled).Select(e => e.Name);
		var music = GameObject.Find("music")?.GetComponent<AudioSource>();
		return FormattableString.Invariant($"level {Application.loadedLevel} | texts: {string.Join(", ", texts)} | enemies: {string.Join(", ", enemies)} | effects: {string.Join(" ", on)} | time scale {Time.timeScale} gravity {Physics2D.gravity.y} | audio {AudioListener.volume} music {(music == null ? "-" : music.volume.ToString(CultureInfo.InvariantCulture))}");
	}

	static GameObject Make(string name, string tag = "Untagged", float y = 0)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(0, y, 0);
		return g;
	}

	static GameObject Label(GameObject g, string text, float alpha = 1)
	{
		var t = g.AddComponent<Text>();
		t.text = text;
		t.color = new Color(1, 1, 1, alpha);
		return g;
	}

	// A child Text that copies its parent.
	static void Shadow(GameObject parent)
	{
		var shadow = Label(Make(parent.name + "_shadow"), "");
		shadow.transform.SetParent(parent.transform, false);
		shadow.AddComponent<copy_parent>();
	}

	/// <summary>
	/// The effect exists from the start but disabled, so Status lists it only once something
	/// enables it.
	/// </summary>
	static void Off<T>(GameObject camera) where T : Behaviour, new() => camera.AddComponent<T>().enabled = false;

	static GameObject Sprite(GameObject g)
	{
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static GameObject LetterPrefab()
	{
		// CreatePrefab keeps the letter out of the scene, so this template is never found or run;
		// only copies made with Instantiate take part.
		var letter = Label(GameObject.CreatePrefab("letter"), "");
		letter.AddComponent<Rigidbody2D>();
		letter.AddComponent<Collider2D>();
		letter.AddComponent<fade_and_destroy>();
		return letter;
	}

	static GameObject StarPrefab()
	{
		var star = Sprite(GameObject.CreatePrefab("star"));
		star.AddComponent<star_optimized_controller>();
		return star;
	}

	static void Stars(GameObject star)
	{
		for (int i = 0; i < 5; i++)
			UnityEngine.Object.Instantiate(star, new Vector3(0, 0, 0), Quaternion.identity);
	}

	// Levels 0 (menu) and 2 (game over).
	static void Menu(int level)
	{
		var camera = Make("Main Camera", "MainCamera");
		if (level == 2)
			Off<ScreenOverlay>(camera);
		Make("canva", "canva");
		var keys = Make("KeySpawner_menu");
		keys.AddComponent<AudioSource>();
		keys.AddComponent<KeySpawner_menu>().letter = LetterPrefab();
		Make("music").AddComponent<AudioSource>();
		var button = Label(Make("music_button", "mu_tag", 4), "music");
		button.AddComponent<toggle_button>();
		button.AddComponent<Collider2D>();
		var prompt = Label(Make("prompt"), level == 0 ? "type start to begin" : "type restart or exit");
		prompt.AddComponent<check_expert>();
		// The start menu gets the shadowed prompt and the score_saver object; game over instead
		// shows the final score and two labels that start at alpha 0.
		if (level == 0)
		{
			Shadow(prompt);
			Make("score_handler").AddComponent<score_saver>();
		}
		else
		{
			Label(Make("final_score", "Untagged", 2), "").AddComponent<update_score>();
			Label(Make("beat", "Untagged", -2), "you beat 173!", 0).AddComponent<fade_in>();
			Label(Make("expmode", "Untagged", -3), "expert mode", 0).AddComponent<fade_in>();
		}
		Stars(StarPrefab());
	}

	static GameObject Enemy(string name, GameObject explosion)
	{
		// Enemies get a trigger collider but no Rigidbody2D; Physics2D needs a body on one side of
		// a pair, so they meet only bodies such as letters and the bottom zone.
		var enemy = Sprite(GameObject.CreatePrefab(name));
		enemy.AddComponent<Collider2D>().isTrigger = true;
		enemy.AddComponent<enemy_collision>().expl = explosion;
		enemy.AddComponent<enemy_normal_controller>();
		return enemy;
	}

	// Levels 1 and 3 (expert).
	static void Game()
	{
		var camera = Make("Main Camera", "MainCamera");
		Off<ColorCorrectionCurves>(camera);
		Off<Grayscale>(camera);
		Off<Fisheye>(camera);
		Off<Twirl>(camera);
		Off<VignetteAndChromaticAberration>(camera);
		Off<MotionBlur>(camera);
		Off<ScreenOverlay>(camera);
		Make("canva", "canva");
		var star = StarPrefab();
		var keys = Make("KeySpawner");
		keys.AddComponent<AudioSource>();
		var spawner_keys = keys.AddComponent<KeySpawner>();
		spawner_keys.letter = LetterPrefab();
		spawner_keys.star_obj = star;
		var score = Label(Make("score", "scores", 4), "0");
		score.AddComponent<score_ingame>();
		Shadow(score);

		var explosion = Sprite(GameObject.CreatePrefab("explosion"));
		explosion.AddComponent<explosion>().blip = Sprite(GameObject.CreatePrefab("blip"));
		explosion.GetComponent<explosion>().blip.AddComponent<exp_blip>();
		var spawner = Make("spawner", "spawner", 6).AddComponent<enemy_spawner>();
		spawner.enemy_normal = Enemy("enemy_normal", explosion);
		spawner.enemy_step = Enemy("enemy_step", explosion);
		spawner.enemy_step.AddComponent<step_control>();
		spawner.enemy_cross = Enemy("enemy_cross", explosion);
		spawner.enemy_superfast = Enemy("enemy_superfast", explosion);
		spawner.enemy_small = Enemy("enemy_small", explosion);
		// Halving the scale also halves the collider box, which Collider2D sizes from localScale.
		spawner.enemy_small.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		var word = Sprite(GameObject.CreatePrefab("enemy_word"));
		word.tag = "enemyword";
		word.AddComponent<Collider2D>().isTrigger = true;
		var word_enemy = word.AddComponent<enemy_word>();
		word_enemy.text = Label(GameObject.CreatePrefab("word"), "");
		word_enemy.expl = explosion;
		word_enemy.blip = Sprite(GameObject.CreatePrefab("trail"));
		word_enemy.blip.AddComponent<fade_out_quick>();
		spawner.enemy_word = word;

		var sfx = Make("sfx", "sfx");
		sfx.AddComponent<AudioSource>();
		sfx.AddComponent<sfx_controller>().a_clips = new[] { new AudioClip(), new AudioClip() };
		// A box 20 wide and 1 high centred at y -7, spanning x -10 to 10 and y -7.5 to -6.5; an
		// enemy of scale 1 at y -6.5 overlaps it, since the 0.5 offset is under the half sizes'
		// sum of 1.
		var bottom = Make("bottom_zone", "Untagged", -7);
		bottom.transform.localScale = new Vector3(20, 1, 1);
		bottom.AddComponent<end_game>();
		bottom.AddComponent<Collider2D>();
		// Kinematic keeps gravity from moving the zone, while the body still counts as the body
		// that a trigger pair needs.
		bottom.AddComponent<Rigidbody2D>().isKinematic = true;
		Label(Make("hint", "Untagged", -3), "type any letter to shoot").AddComponent<fade_afterkeypress>();
		Label(Make("heading", "Untagged", 2), "stop the falling blocks").AddComponent<fade_out>();
		Label(Make("note", "Untagged", 1), "words change the game", 0).AddComponent<fade_in>();
		Stars(star);
	}
}
