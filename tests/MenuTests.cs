/*
 * Drives the menu and game-over levels through Program's boot, typed input and clock, then checks
 * the loaded level, quit flag, volumes, prompt text and screen mode. Each test starts with
 * Program.Boot because all tests share one static scene, which the attribute below also keeps from
 * running in parallel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Levels 0 (menu) and 2 (game over), as the example builds them.
public class MenuTests
{
	/// <summary>
	/// Fetches the Text component of the named object, used to read labels and their alpha.
	/// </summary>
	public static Text Text(string name) => GameObject.Find(name).GetComponent<Text>();

	[Fact]
	public void Start_is_ignored_for_8_seconds_then_loads_the_game()
	{
		Program.Boot();
		Program.Line("start");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Null(GameObject.Find("s"));
		Program.Line("7");
		// A misspelled word still sends the object named s upward and plays the spawner's sound,
		// yet level 0 stays loaded.
		Program.Type("strat");
		Assert.True(GameObject.Find("s").GetComponent<Rigidbody2D>().velocity.y > 0);
		Assert.True(GameObject.Find("KeySpawner_menu").GetComponent<AudioSource>().isPlaying);
		Program.Wait(1);
		Assert.Equal(0, Application.loadedLevel);
		// The right word does not switch level at once: the load lands within the next 0.4
		// seconds.
		Program.Type("start");
		Assert.Equal(0, Application.loadedLevel);
		Program.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Expert_loads_the_expert_game()
	{
		Program.Boot();
		Program.Line("8");
		Program.Line("expert");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Exit_on_the_menu_and_escape_in_the_game_quit()
	{
		Program.Boot();
		Program.Line("8");
		Program.Line("exit");
		Assert.True(Application.hasQuit);
		Program.Boot();
		Program.Line("8");
		Program.Line("start");
		Assert.False(Application.hasQuit);
		Program.Line("<escape>");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void Music_word_flips_the_music_and_fades_the_button()
	{
		Program.Boot();
		Program.Line("8");
		Program.Type("music");
		// Typing the word alone already mutes both the track and the listener.
		Assert.Equal(0, GameObject.Find("music").GetComponent<AudioSource>().volume);
		Assert.Equal(0, AudioListener.volume);
		// An alpha between 0.4 and 0.9 catches the label part way through its fade.
		Assert.InRange(Text("music_button").color.a, 0.4f, 0.9f);
		Program.Line("music");
		Assert.Equal(1, GameObject.Find("music").GetComponent<AudioSource>().volume);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Text("music_button").color.a, 3);
	}

	[Fact]
	public void Music_button_click_mutes_and_fades_the_label()
	{
		Program.Boot();
		Program.Type("<click>");
		Assert.Equal(0, AudioListener.volume);
		Assert.InRange(Text("music_button").color.a, 0.4f, 0.9f);
		Program.Wait(1);
		// After a second the fade settles at 0.3.
		Assert.Equal(0.3f, Text("music_button").color.a, 3);
		Program.Line("<click>");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void Fourth_play_shows_the_expert_hint_on_game_over_then_fades_back_to_the_prompt()
	{
		Program.Boot();
		// Starting from 3 recorded plays makes this start the fourth, the one that brings the
		// expert hint.
		PlayerPrefs.SetInt("num_plays", 3);
		Program.Line("8");
		Assert.Equal("type start to begin", Text("prompt").text);
		Program.Line("start");
		Assert.Equal(4, PlayerPrefs.GetInt("num_plays"));
		// An enemy_normal at 0, -6.5 ends the run, so level 2 loads within a second.
		GameTests.Place(s => s.enemy_normal, 0, -6.5f);
		Program.Wait(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("type expert for a greater challenge", Text("prompt").text);
		// The prompt's clock starts at -2: the new text fades in from 12.2 to 14.2 on it.
		Program.Wait(14.2f);
		Assert.Equal("type restart or exit", Text("prompt").text);
		Assert.InRange(Text("prompt").color.a, 0.3f, 0.7f);
	}

	[Fact]
	public void Very_wide_full_screen_goes_off_and_back_on_a_frame_apart()
	{
		Program.Boot();
		Screen.fullScreen = true;
		Screen.resolutions = new[] { new Resolution { width = 2560, height = 1440 } };
		// A 2560 by 1440 resolution counts as very wide: full screen drops one frame later and
		// returns the frame after.
		Program.Wait(Program.Frame);
		Assert.False(Screen.fullScreen);
		Program.Wait(Program.Frame);
		Assert.True(Screen.fullScreen);
	}
}
