/*
 * Turns each key press into a flying letter object and watches the recent letters for known words
 * that trigger scene effects. Start builds known_words from both word lists, each spelled
 * backwards, and keeps the second list's normal spellings as enemy_words. Update spawns a physics
 * letter per press, appends its text to all_letters, puts its object at the front of
 * all_go_letters and then calls check_word. check_word grows a candidate backwards from the newest
 * letter and hands each one to compare_word. On a match, compare_word applies that word's effect,
 * lines the matched letters up, tells every enemyword object and trims both histories.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class KeySpawner : MonoBehaviour
{
	/// <summary>
	/// Seconds since the last key press; Update adds the frame time and sets it back to zero after
	/// each press.
	/// </summary>
	private float time_since_lastpress;
	public GameObject letter;
	public GameObject star_obj;
	/// <summary>
	/// Typed letter texts, oldest first and newest at the end; starts as 30 null entries, grows by
	/// one per press and shrinks by the matched count.
	/// </summary>
	private string[] all_letters;
	/// <summary>
	/// Spawned letter objects, newest at index 0 and capped at 30 slots, so index k holds the
	/// object of the entry k places from the end of all_letters.
	/// </summary>
	private GameObject[] all_go_letters;
	private string[] known_words1;
	private string[] known_words2;
	/// <summary>
	/// Both lists joined with every word spelled backwards, because check_word builds candidates
	/// newest letter first.
	/// </summary>
	private string[] known_words;
	private string[] enemy_words;
	/// <summary>
	/// Last matched word in its stored backwards form; compare_word skips it, so one word can't
	/// fire twice in a row and a word listed more than once fires once per check.
	/// </summary>
	private string prev_word;
	/// <summary>
	/// Value given to the camera's ColorCorrectionCurves on the next Enter press; it starts true
	/// and flips after each press, so presses alternate on and off.
	/// </summary>
	private bool toggle;

	public KeySpawner()
	{
		known_words1 = new string[] {"star", "hard", "line", "fast", "normal", "sleep", "sleepy", "drowsy", "chroma", "weird", "fish", "color", "colour", "gray", "grey", "hard", "velomira", "tosvik", "yolo", "ubrel", "plendavor", "quamisette", "dravolin", "zelvane", "morvik", "telbira", "gorvandel", "fluva", "nebra", "wobby", "halvoric", "brisko", "yavelle", "drun", "ostrela", "quibba", "selvor", "ulma", "pavri", "zov", "trumbel", "kelvo", "ombrelis", "virna", "ebo", "gubbly", "tavi", "mivora", "drossel", "drosel", "kelbo", "zumbo", "yeldo", "fanto", "brom", "bromme", "vek", "pavri"};
		known_words2 = new string[] {"world", "explore", "qwerty", "cow", "typewriter", "zebra", "door", "pragmatist", "toilet", "zar", "copenhagen", "heartbeat", "winter", "walk", "drifting", "dawn", "sea", "valley", "monument", "gazers", "water", "falling", "favourite", "candy", "smashing", "pumpkins", "car", "supercalifragilisticexpialidocious", "feelings", "music", "clarinet", "eye", "bunker", "card", "xylophone", "gelati", "canon", "bird", "battery", "snowflake", "crystal", "computer", "synthesizer", "point", "illuminate", "puzzle", "fist", "fluid", "common", "birthday", "christmas", "holiday", "fish", "pig", "flamboyant", "dichotomies", "anachronistic", "innovation", "creation", "present", "failiure", "auditorium", "homework", "laundering", "flash", "flame", "lighter", "dizzy", "geranium", "duty", "calm", "thirsty", "racing", "accident", "cubicle", "station", "dinosaur", "eagle", "guitar", "amplifier", "code", "flawless", "letters", "bride", "wedding", "tree", "crust", "killer", "whale", "cassette", "telecaster", "animal", "dragon", "decibel", "gravity", "movies", "association", "mail", "player", "tennis", "football", "handball", "mice", "fragrance", "majesty", "metallic", "puppets", "grid", "meaning", "silly", "wig", "windy", "waves", "bland", "shirt", "pointless", "freak", "adolescence", "adult", "error", "quit", "shoot", "something", "wardrobe", "ontology", "epistemology", "methodological", "awesome", "awkward", "great", "ethnomusicology", "stories", "entrepreneurship", "school", "future", "paper", "interactive", "art", "note", "key", "glasses", "board", "lone", "flying", "knowing", "love", "torbel", "cool", "fuck", "paper", "screen", "think", "hello", "space", "mom", "dad", "how", "are", "this", "game", "orbit", "create", "fish", "rocket", "blip", "old", "dying", "living", "light", "dark", "strong", "weak", "word", "book", "laughter", "politics", "colors", "travel", "traverse", "play", "time", "why", "mega", "satan", "plant", "plants", "konami", "pc", "mac", "slow", "glass", "fragile", "english", "coffee", "tea", "sugar", "babe", "enemy", "fighter", "endless", "stop", "quit", "helvetica", "netflix", "chill", "modern", "old", "friend", "cheat", "Periwinkle", "lawnchair", "schooner", "macadamia", "wombat", "ampersand", "sword", "snooze", "god", "candle", "bike", "rain", "sun", "memory", "food", "brain", "interaction", "film", "mistake", "easy", "moon", "sun", "hate", "funny", "fun", "but", "ok", "swag", "bee"};
		prev_word = "halvo_bug";
		toggle = true;
	}

	public void Start()
	{
		UnityScript.Lang.Array enemy_list = new UnityScript.Lang.Array();
		all_letters = new string[30];
		all_go_letters = new GameObject[30];
		known_words = ((string[])(RuntimeServices.AddArrays(typeof(string), known_words1, known_words2)));
		for (int i = 0; i < known_words.Length; i++)
		{
			// Indices at or past known_words1.Length come from known_words2; they're pushed to the
			// enemy list before the reversal below, so enemy words keep their normal spelling.
			if (i >= known_words1.Length)
			{
				enemy_list.Push(known_words[i] + "");
			}
			known_words[i] = reverse(known_words[i]);
		}
		enemy_words = ((string[])(enemy_list.ToBuiltin(typeof(string))));
		// The first run stores 0 and each later start adds one, so num_plays counts the runs after
		// the first.
		if (!PlayerPrefs.HasKey("num_plays"))
			PlayerPrefs.SetInt("num_plays", 0);
		else
		{
			int num_plays = PlayerPrefs.GetInt("num_plays");
			PlayerPrefs.SetInt("num_plays", num_plays + 1);
		}
	}

	public void Update()
	{
		bool key_pressed_down = false;
		// Letters start at y -5; each letter key below moves x by its own fixed amount.
		Vector2 text_offset = new Vector2(0, -5);
		string text = "";
		time_since_lastpress += Time.deltaTime;
		// Any key counts, so Enter, Escape or a key with no letter branch still spawns a letter
		// object, whose text stays empty.
		if (Input.anyKeyDown)
		{
			key_pressed_down = true;
			if (Input.GetKey(KeyCode.Return) || Input.GetKey("enter"))
			{
				Debug.Log("push!");
				GameObject.Find("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = toggle;
				toggle = !toggle;
			}
			if (Input.GetKey(KeyCode.Escape) || Input.GetKey("escape"))
				Application.Quit();
			if (Input.GetKeyDown("a"))
			{
				text = "a";
				text_offset.x = text_offset.x - 7;
			}
			if (Input.GetKeyDown("b"))
			{
				text = "b";
				text_offset.x = text_offset.x - 0;
			}
			if (Input.GetKeyDown("c"))
			{
				text = "c";
				text_offset.x = text_offset.x - 3;
			}
			if (Input.GetKeyDown("d"))
			{
				text = "d";
				text_offset.x = text_offset.x - 3.7f;
			}
			if (Input.GetKeyDown("e"))
			{
				text = "e";
				text_offset.x = text_offset.x - 4;
			}
			if (Input.GetKeyDown("f"))
			{
				text = "f";
				text_offset.x = text_offset.x - 2;
			}
			if (Input.GetKeyDown("g"))
			{
				text = "g";
				text_offset.x = text_offset.x - 1;
			}
			if (Input.GetKeyDown("h"))
			{
				text = "h";
				text_offset.x = text_offset.x + 1;
			}
			if (Input.GetKeyDown("i"))
			{
				text = "i";
				text_offset.x = text_offset.x + 4;
			}
			if (Input.GetKeyDown("j"))
			{
				text = "j";
				text_offset.x = text_offset.x + 2.5f;
			}
			if (Input.GetKeyDown("k"))
			{
				text = "k";
				text_offset.x = text_offset.x + 4.5f;
			}
			if (Input.GetKeyDown("l"))
			{
				text = "l";
				text_offset.x = text_offset.x + 6;
			}
			if (Input.GetKeyDown("m"))
			{
				text = "m";
				text_offset.x = text_offset.x + 3.3f;
			}
			if (Input.GetKeyDown("n"))
			{
				text = "n";
				text_offset.x = text_offset.x + 1.5f;
			}
			if (Input.GetKeyDown("o"))
			{
				text = "o";
				text_offset.x = text_offset.x + 5.3f;
			}
			if (Input.GetKeyDown("p"))
			{
				text = "p";
				text_offset.x = text_offset.x + 6.5f;
			}
			if (Input.GetKeyDown("q"))
			{
				text = "q";
				text_offset.x = text_offset.x - 7.5f;
			}
			if (Input.GetKeyDown("r"))
			{
				text = "r";
				text_offset.x = text_offset.x - 2.5f;
			}
			if (Input.GetKeyDown("s"))
			{
				text = "s";
				text_offset.x = text_offset.x - 5.3f;
			}
			if (Input.GetKeyDown("t"))
			{
				text = "t";
				text_offset.x = text_offset.x - 1;
			}
			if (Input.GetKeyDown("u"))
			{
				text = "u";
				text_offset.x = text_offset.x + 2;
			}
			if (Input.GetKeyDown("v"))
			{
				text = "v";
				text_offset.x = text_offset.x - 1.5f;
			}
			if (Input.GetKeyDown("w"))
			{
				text = "w";
				text_offset.x = text_offset.x - 5.6f;
			}
			if (Input.GetKeyDown("x"))
			{
				text = "x";
				text_offset.x = text_offset.x - 4.6f;
			}
			if (Input.GetKeyDown("y"))
			{
				text = "y";
				text_offset.x = text_offset.x + 0.5f;
			}
			if (Input.GetKeyDown("z"))
			{
				text = "z";
				text_offset.x = text_offset.x - 6;
			}
			// On scene 3 every key press costs score through score_ingame.reduce_score.
			if (Application.loadedLevel == 3)
				((score_ingame)(GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame)))).reduce_score();
		}
		if (key_pressed_down)
		{
			// A random pitch between 0.9 and 1.1 varies the click of each press.
			this.gameObject.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			this.gameObject.GetComponent<AudioSource>().Play();
			// Reparenting with worldPositionStays false can move the object, so its world position
			// is set to text_offset again afterwards.
			GameObject x = ((GameObject)(UnityEngine.Object.Instantiate(letter, text_offset, Quaternion.identity)));
			((Text)(x.GetComponent(typeof(Text)))).text = text;
			x.transform.name = text + "";
			x.transform.SetParent(GameObject.FindGameObjectWithTag("canva").transform, false);
			x.transform.position = text_offset;
			// An upward impulse of 12 with a random sideways push between -1 and 1 and a small
			// random spin.
			x.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-1.0f, 1.0f), 12), ForceMode2D.Impulse);
			x.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-0.03f, 0.03f), ForceMode2D.Impulse); 
			// Appends through a UnityScript Array round trip, so all_letters grows by one entry
			// per press.
			UnityScript.Lang.Array temp_al = new UnityScript.Lang.Array((IEnumerable)all_letters);
			temp_al.Push(text);
			all_letters = ((string[])(temp_al.ToBuiltin(typeof(string))));
			// Copying into a fresh 30-slot array shifted right by one drops the oldest object and
			// frees slot 0 for the new one.
			GameObject[] all_go_letters_temp = new GameObject[30];
			for (int n = 0; n < all_go_letters.Length - 1; n++)
				all_go_letters_temp[n + 1] = all_go_letters[n];
			all_go_letters = all_go_letters_temp;
			all_go_letters[0] = x;
			// Runs after both histories hold the new press, so the newest letter is part of every
			// candidate.
			check_word();
			time_since_lastpress = 0;
		}
	}

	/// <summary>
	/// Builds the reversed string one character at a time, and an empty string gives an empty
	/// result; it stores known words backwards and turns a matched candidate back into typed order.
	/// </summary>
	public string reverse(string s)
	{
		string reverse_s = "";
		for (int i = s.Length - 1; i >= 0; i--)
		{
			reverse_s += s[i];
		}
		return reverse_s;
	}

	public void check_word()
	{
		string found_word = "";
		bool word_found = false;
		// With s, t, a, r typed last, the candidates are "r", "ra", "rat" and "rats", and "rats"
		// equals the stored form of star; null entries from the first 30 slots add nothing,
		// because null + "" is "".
		for (int i = all_letters.Length - 1; i >= 0; i--)
		{
			if (!word_found)
			{
				found_word += all_letters[i] + "";
				// Passes the number of letters in the candidate; once a match is found the loop
				// keeps running but stops building candidates.
				word_found = compare_word(found_word, all_letters.Length - i);
			}
		}
	}

	/// <summary>
	/// found is a candidate in newest-first order and length is its entry count. Each known_words
	/// entry equal to found (other than prev_word) applies its effect, then the matched letters are
	/// moved and removed. Returns whether any entry matched.
	/// </summary>
	public bool compare_word(string found, int length)
	{
		// One random spot per call, x from -5 to 5 and y from -3 to 4, where the matched letters
		// line up.
		float offset_x = UnityEngine.Random.Range(-5f, 5f);
		float offset_y = UnityEngine.Random.Range(-3f, 4f);
		bool word_found = false;
		for (int i = 0; i < known_words.Length; i++)
		{
			if (known_words[i] == found && known_words[i] != prev_word)
			{
				word_found = true;
				// Each literal is a listed word spelled backwards, matching the stored form.
				if(known_words[i] == "oloy")
					((score_ingame)(GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame)))).set_score(0);
				if (known_words[i] == "tsaf")
					Time.timeScale = 1.5f;
				if (known_words[i] == "drah")
				{
					// Stronger downward gravity of -18 for all 2D physics from now on.
					Vector2 newGravity = Physics2D.gravity;
					newGravity.y = -18;
					Physics2D.gravity = newGravity;
				}
				if (known_words[i] == "yarg" || known_words[i] == "yerg")
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = true;
				if (known_words[i] == "roloc" || known_words[i] == "ruoloc")
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = false;
				if (known_words[i] == "hsif")
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = true;
				if (known_words[i] == "driew")
				{
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.Twirl>().enabled = true;
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = true;
				}
				if(known_words[i] == "amorhc")
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = true;
				if (known_words[i] == "peels" || known_words[i] == "ypeels" || known_words[i] == "ysword")
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
				// Turns off the Fisheye, MotionBlur, Twirl and VignetteAndChromaticAberration
				// effects and sets time back to normal speed; Grayscale and gravity stay as they
				// are.
				if (known_words[i] == "lamron")
				{
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = false;
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = false;
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.Twirl>().enabled = false;
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = false;
					Time.timeScale = 1.0f;
				}
				if (known_words[i] == "wols")
					Time.timeScale = 1.0f;
				// Spawns one star object at the world origin.
				if (known_words[i] == "rats")
					UnityEngine.Object.Instantiate(star_obj, new Vector3(0, 0, 0), Quaternion.identity);
				// Recorded before the letters are moved, so later entries with the same spelling
				// are skipped in this loop.
				prev_word = known_words[i];
				// all_go_letters[0] is the newest object, so index j walks the matched word from
				// its last typed letter back to its first, up to the 30 objects kept; each is frozen
				// and sent to a row spaced 0.5 apart.
				for (int j = 0; j < known_words[i].Length && j < all_go_letters.Length; j++)
				{
					all_go_letters[j].GetComponent<Rigidbody2D>().isKinematic = true;
					((fade_and_destroy)(all_go_letters[j].GetComponent(typeof(fade_and_destroy)))).set_fade(found.Length);
					// For star, r goes to offset_x and a, t and s to 0.5, 1.0 and 1.5 left of it,
					// so the word reads left to right.
					Vector2 destination_pos = new Vector2(offset_x - j * 0.5f, offset_y);
					((fade_and_destroy)(all_go_letters[j].GetComponent(typeof(fade_and_destroy)))).go_to_pos(destination_pos);
				}
				// Every object tagged enemyword gets the word in typed order.
				GameObject[] enemy_words_on_scene = GameObject.FindGameObjectsWithTag("enemyword");
				for (int j = 0; j < enemy_words_on_scene.Length; j++)
				{
					GameObject x = enemy_words_on_scene[j];
					((enemy_word)(x.GetComponent(typeof(enemy_word)))).send_word(reverse(found));
				}
				UnityScript.Lang.Array all_le_array = new UnityScript.Lang.Array((IEnumerable)all_letters);
				UnityScript.Lang.Array all_go_array = new UnityScript.Lang.Array((IEnumerable)all_go_letters);
				// Pops length entries, the matched letters, from the end, and their objects from the
				// front, so the older letters survive.
				for (int k = 0; k < length; k++)
				{
					all_le_array.Pop();
					all_go_array.Shift();
				}
				all_letters = ((string[])(all_le_array.ToBuiltin(typeof(string))));
				all_go_letters = ((GameObject[])(all_go_array.ToBuiltin(typeof(GameObject))));
			}
		}
		return word_found;
	}

	/// <summary>
	/// Returns the enemy_words array set in Start, or null if Start hasn't run yet.
	/// </summary>
	public string[] get_enemy_words()
	{
		return enemy_words;
	}
}
