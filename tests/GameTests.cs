/*
 * Plays the two game levels through Program's own entry points, so each test starts from a fresh
 * Boot and drives keys and time as the console host does. Play waits eight seconds on the menu,
 * then types a word. Place clones an enemy template held by the spawner at a chosen point, so hits
 * and falls do not rest on random spawning. The checks read texts through Text from MenuTests, and
 * the camera's effect flags, time scale, gravity and star counts through the small helpers here.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static MenuTests;

// Levels 1 and 3 (expert), as the example builds them, reached from the menu.
public class GameTests
{
	/// <summary>
	/// Line waits a second after the last key, so any level load the word asks for has run by the
	/// time Play returns.
	/// </summary>
	static void Play(string word = "start")
	{
		Program.Boot();
		Program.Line("8");
		Program.Line(word);
	}

	// An enemy from the spawner's prefabs, placed rather than left to chance.
	public static GameObject Place(Func<enemy_spawner, GameObject> kind, float x, float y)
	{
		var spawner = GameObject.Find("spawner").GetComponent<enemy_spawner>();
		return (GameObject)UnityEngine.Object.Instantiate(kind(spawner), new Vector3(x, y, 0), Quaternion.identity);
	}

	/// <summary>
	/// Every GameObject has a Transform and FindObjectsOfType skips destroyed objects, so this is
	/// false from the Destroy call on, even before the frame removes the object.
	/// </summary>
	static bool Alive(GameObject g) => UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.gameObject == g);

	static score_ingame Score => GameObject.Find("score").GetComponent<score_ingame>();
	static bool On<T>() where T : Behaviour => GameObject.Find("Main Camera").GetComponent<T>().enabled;
	static int Stars => UnityEngine.Object.FindObjectsOfType<star_optimized_controller>().Length;

	[Fact]
	public void A_letter_rises_from_its_column_and_destroys_the_enemy_it_hits()
	{
		Play();
		var enemy = Place(s => s.enemy_normal, -7, -2);
		Program.Type("a");
		Assert.InRange(GameObject.Find("a").transform.position.x, -7.2f, -6.8f);
		Program.Wait(0.5f);
		Assert.False(Alive(enemy));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.True(GameObject.Find("sfx").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("1", Text("score").text);
	}

	[Fact]
	public void Expert_game_costs_a_point_a_key_and_pays_three_a_hit()
	{
		Play("expert");
		Program.Type("b");
		Assert.Equal("-1", Text("score").text);
		var enemy = Place(s => s.enemy_normal, -7.5f, -2);
		Program.Type("q");
		Program.Wait(0.5f);
		Assert.False(Alive(enemy));
		Assert.Equal("1", Text("score").text);
	}

	[Fact]
	public void Command_words_change_the_screen_speed_gravity_and_score()
	{
		Play();
		Program.Type("gray");
		Assert.True(On<Grayscale>());
		Program.Wait(0.5f);
		var row = "gray".Select(c => GameObject.Find(c.ToString())).ToArray();
		Assert.All(row, letter => Assert.Equal(row[0].transform.position.y, letter.transform.position.y, 3));
		Program.Wait(1.5f);
		Assert.InRange(Text("g").color.a, 0.1f, 0.9f);
		Score.add_score();
		Program.Type("yolo");
		Assert.Equal("0", Text("score").text);
		Program.Type("colour");
		Assert.False(On<Grayscale>());
		Program.Type("fast");
		Assert.Equal(1.5f, Time.timeScale);
		Program.Type("slow");
		Assert.Equal(1, Time.timeScale);
		Program.Type("hard");
		Assert.Equal(-18, Physics2D.gravity.y);
		Program.Type("fish");
		Program.Type("weird");
		Program.Type("sleep");
		Assert.True(On<Fisheye>() && On<Twirl>() && On<VignetteAndChromaticAberration>() && On<MotionBlur>());
		Program.Type("fast");
		Program.Type("normal");
		Assert.False(On<Fisheye>() || On<Twirl>() || On<VignetteAndChromaticAberration>() || On<MotionBlur>());
		Assert.Equal(1, Time.timeScale);
		Program.Type("chroma");
		Assert.True(On<VignetteAndChromaticAberration>());
		int stars = Stars;
		Program.Type("star");
		Assert.Equal(stars + 1, Stars);
	}

	[Fact]
	public void Word_matcher_reads_the_newest_letters_back_counts_a_repeat_once_and_keeps_older_letters()
	{
		Play();
		// Typed one key a frame, so that no early letter has fallen to the bottom zone yet.
		foreach (char key in "supercalifragilisticexpialidocious")
		{
			Input.Press(key.ToString());
			UnityEngine.SceneManagement.SceneManager.Step(Program.Frame);
		}
		// Find returns the first object named d, and the long word holds only one d.
		Assert.True(GameObject.Find("d").GetComponent<Rigidbody2D>().isKinematic);
		Program.Type("cow");
		Program.Type("star");
		int stars = Stars;
		Program.Type("un");
		Assert.False(GameObject.Find("n").GetComponent<Rigidbody2D>().isKinematic);
		Program.Type("star");
		Assert.Equal(stars, Stars);
		Program.Type("xgray");
		Assert.True(On<Grayscale>());
		Program.Type("ca");
		Program.Type("cow");
		Program.Type("r");
		// Last picks the newest letter named a, since FindObjectsOfType keeps the scene's creation
		// order.
		Assert.True(UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Last(letter => letter.name == "a").isKinematic);

		// A fresh boot checks that sta, then music, then rt, typed in three bursts, still lead to
		// level 1.
		Program.Boot();
		Program.Line("8");
		Program.Type("sta");
		Program.Type("music");
		Program.Line("rt");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Typing_a_word_enemy_s_word_destroys_it_for_two_points()
	{
		Play();
		var spawner = GameObject.Find("spawner").GetComponent<enemy_spawner>();
		for (int i = 0; i < 6; i++)
			spawner.Increase_dif();
		var enemy = Place(s => s.enemy_word, 0, 3);
		Program.Wait(0.5f);
		var trail = GameObject.Find("trail(Clone)").GetComponent<SpriteRenderer>();
		Program.Wait(0.5f);
		Assert.InRange(trail.color.a, 0.1f, 0.9f);
		Program.Type(Text("word(Clone)").text);
		Assert.False(Alive(enemy));
		Assert.Null(GameObject.Find("word(Clone)"));
		Assert.Equal("2", Text("score").text);
	}

	[Fact]
	public void First_key_starts_spawning_and_every_fifth_award_raises_the_difficulty()
	{
		Play();
		Program.Wait(5);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<enemy_normal_controller>());

		var spawner = GameObject.Find("spawner").GetComponent<enemy_spawner>();
		for (int i = 0; i < 4; i++)
			Score.add_score();
		Assert.Equal(0, spawner.get_diff());
		Score.add_score();
		Assert.Equal(1, spawner.get_diff());

		var normal = Place(s => s.enemy_normal, -5, 2);
		var fast = Place(s => s.enemy_superfast, -3, 2);
		var cross = Place(s => s.enemy_cross, 0, 2);
		var step = Place(s => s.enemy_step, 3, 2);
		Program.Wait(2);
		// Worked numbers: falling 1.8 units a second from y 2 for 2 s ends near 2 - 3.6 = -1.6,
		// and 2.7 a second near -3.4; the last argument compares to one decimal.
		Assert.Equal(2 - 1.8f * 2, normal.transform.position.y, 1);
		Assert.Equal(2 - 2.7f * 2, fast.transform.position.y, 1);
		Assert.Equal(5.4f, Math.Abs(cross.transform.position.x), 1);
		Assert.Equal(2, Math.Abs(step.transform.position.x - 3), 1);
		foreach (var enemy in new[] { normal, fast, cross, step })
			UnityEngine.Object.Destroy(enemy);

		Program.Line("a");
		// Polls for at most ten seconds until the first normal enemy appears.
		for (int i = 0; i < 10 && UnityEngine.Object.FindObjectsOfType<enemy_normal_controller>().Length == 0; i++)
			Program.Wait(1);
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<enemy_normal_controller>());
	}

	[Fact]
	public void Game_over_saves_the_score_and_expert_mode_for_the_final_screen()
	{
		Play();
		// 174 awards, one more than the 173 that the beat label names.
		for (int i = 0; i < 174; i++)
			Score.add_score();
		// At y -6.5 the enemy already overlaps the bottom zone, so the game ends within the next
		// five frames.
		Place(s => s.enemy_normal, 0, -6.5f);
		Program.Wait(0.1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("174", Text("final_score").text);
		// Seven seconds give the beat label time to fade in, while expmode stays at 0 after a
		// normal game.
		Program.Wait(7);
		Assert.True(Text("beat").color.a > 0);
		Assert.Equal(0, Text("expmode").color.a);
		Assert.False(On<ScreenOverlay>());

		// hard on the game-over screen starts level 3, the expert game.
		Program.Line("hard");
		Assert.Equal(3, Application.loadedLevel);
		Place(s => s.enemy_normal, 0, -6.5f);
		Program.Wait(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Text("expmode").color.a > 0);
		Assert.True(On<ScreenOverlay>());
		Program.Line("restart");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Enter_toggles_the_colour_correction()
	{
		Play();
		Program.Type("<return>");
		Assert.True(On<ColorCorrectionCurves>());
		Program.Type("<enter>");
		Assert.False(On<ColorCorrectionCurves>());
	}

	[Fact]
	public void Stars_fade_in_and_drift_down_on_the_menu_and_stay_put_in_the_game()
	{
		Program.Boot();
		// One frame, so each star's Start has run before its height is read.
		Program.Wait(Program.Frame);
		var star = UnityEngine.Object.FindObjectsOfType<star_optimized_controller>()[0].transform;
		float y = star.position.y;
		Program.Wait(1);
		Assert.True(star.position.y < y);
		Assert.True(star.GetComponent<SpriteRenderer>().color.a > 0);

		Play();
		star = UnityEngine.Object.FindObjectsOfType<star_optimized_controller>()[0].transform;
		var at = star.position;
		Program.Wait(1);
		// Equal compares the whole Vector3, so the star must not move at all during the game.
		Assert.Equal(at, star.position);
	}

	[Fact]
	public void Texts_fade_as_their_scripts_say()
	{
		Play();
		Assert.Equal(1, Text("hint").color.a);
		Program.Type("a");
		Program.Wait(1.5f);
		Assert.InRange(Text("hint").color.a, 0.3f, 0.7f);
		Assert.InRange(Text("heading").color.a, 0.5f, 0.99f);
		Assert.Equal(0, Text("note").color.a);
		Program.Wait(4);
		Assert.Null(GameObject.Find("hint"));
		Assert.Equal(0, Text("heading").color.a);
		Assert.InRange(Text("note").color.a, 0.1f, 0.5f);

		Program.Type("yolo");
		Program.Wait(0.4f);
		Assert.InRange(Text("score").color.a, 0.3f, 0.7f);
		Assert.Equal(Text("score").color, Text("score_shadow").color);
	}
}
