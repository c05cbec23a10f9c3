/*
 * Turns key presses on the menu into falling letters and command words. After a short delay, each
 * key press plays a click and launches a physics letter on the canvas. The letter is appended to a
 * history that check_word reads newest first against the reversed command words. A match toggles
 * music, quits, or sets a flag that Update turns into a scene load 0.4 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class KeySpawner_menu : MonoBehaviour {

	private float time_since_lastpress;
	public GameObject letter;//the prototype for a typed letter
	private string[] all_letters;
	private GameObject[] all_go_letters;
	/// <summary>
	/// Seconds after the scene starts before key presses are accepted; Awake lowers it to 0.5 in
	/// scene 2.
	/// </summary>
	private float allow_time=8;
	private float time;
	private string[] known_words={"hard","expert","start","begin","enter","restart","again","exit","quit","music"};
	private float time_n;
	private bool loadnext;
	private bool loadnext_exp;
	private string keys="abcdefghijklmnopqrstuvwxyz";
	/// <summary>
	/// Index k here pairs with keys[k]; for example 'q' is index 16, so its letter spawns at x =
	/// -7.
	/// </summary>
	private float[] key_offsets={-7,0,-1,-3,-4,-3,-2,1,3,2,3,4,3,2.5f,5,5.5f,-7,-3,-6,-0.5f,1,-0.5f,-6,-5,0,-6};//x offset of each letter, roughly as on the keyboard

	void Awake ()
	{
		// Starts as 30 null entries; typed letters are appended after them, and nulls concatenate
		// as empty text when read.
		all_letters=new string[30];
		all_go_letters=new GameObject[30];
		for (int a=0; a<known_words.Length; a++)
			known_words[a]=reverse(known_words[a]);//letters are read back to front
		if (Application.loadedLevel==2)
			allow_time=0.5f;
	}

	IEnumerator Start ()
	{
		if (Application.loadedLevel==0 && Screen.fullScreen)
		{
			Resolution[] res=Screen.resolutions;
			if (res.Length>0 && res[res.Length-1].width>2048)//toggle fullscreen once on very large screens
			{
				Screen.fullScreen=false;
				// Waiting one frame between the assignments lets the windowed switch apply before
				// fullscreen is set again.
				yield return null;
				Screen.fullScreen=true;
				yield return null;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		bool pressed=false;
		Vector2 pos=new Vector2(0,-5);
		string key="";
		time_since_lastpress+=Time.deltaTime;
		time+=Time.deltaTime;

		// Both flags share time_n, so a matched word loads its scene about 0.4 seconds after it is
		// typed.
		if (loadnext)
		{
			time_n+=Time.deltaTime;
			if (time_n>0.4f)
				Application.LoadLevel(1);
		}
		if (loadnext_exp)
		{
			time_n+=Time.deltaTime;
			if (time_n>0.4f)
				Application.LoadLevel(3);
		}

		if (Input.anyKeyDown && time>allow_time)
		{
			pressed=true;
			if (Input.GetKey(KeyCode.Escape) || Input.GetKey("escape"))
				Application.Quit();

			// If several letter keys go down in one frame, their offsets add up and the last one
			// in alphabet order becomes key.
			for (int k=0; k<keys.Length; k++)
			{
				string c=keys[k].ToString();
				if (Input.GetKeyDown(c))
				{
					key=c;
					pos.x+=key_offsets[k];
				}
			}
		}

		if (pressed)
		{
			gameObject.GetComponent<AudioSource>().pitch=Random.Range(0.9f,1.1f);
			gameObject.GetComponent<AudioSource>().Play();

			GameObject go=Instantiate(letter,pos,Quaternion.identity) as GameObject;
			(go.GetComponent(typeof(Text))as Text).text=key;
			go.transform.name=key+"";
			go.transform.SetParent(GameObject.FindGameObjectWithTag("canva").transform,false);
			go.transform.position=pos;
			go.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f,1f),12),ForceMode2D.Impulse);
			go.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.03f,0.03f),ForceMode2D.Impulse);

			List<string> letters=new List<string>(all_letters);
			letters.Add(key);
			all_letters=letters.ToArray();

			GameObject[] shifted=new GameObject[30];
			// Newest letter object goes to index 0; the one at index 29 is dropped.
			for (int m=0; m<all_go_letters.Length-1; m++)
				shifted[m+1]=all_go_letters[m];
			all_go_letters=shifted;
			all_go_letters[0]=go;

			check_word();
			time_since_lastpress=0;
		}
	}

	public virtual string reverse(string s)
	{
		string result="";
		for (int h=s.Length-1; h>=0; h--)
			result+=s[h];
		return result;
	}

	public virtual void check_word()
	{
		string found="";
		bool done=false;
		// Typing s,t,a,r,t tests "t", "tr", "tra", "trat", then "trats", which equals reversed
		// "start"; done stops the search at the first match.
		for (int i=all_letters.Length-1; i>=0; i--)
		{
			if (!done)
			{
				found+=all_letters[i]+"";
				done=compare_word(found,all_letters.Length-i);
			}
		}
	}

	/// <summary>
	/// Length is the number of matched letters; removing that many from the end keeps the letters
	/// that preceded the word.
	/// </summary>
	public virtual bool compare_word(string found, int length)
	{
		bool match=false;
		for (int j=0; j<known_words.Length; j++)
		{
			if (known_words[j]==found)
			{
				match=true;
				if (found=="cisum")//music
				{
					AudioSource music=GameObject.Find("music").GetComponent<AudioSource>();
					if (music!=null)
					{
						// Flips between full volume and silence.
						if (music.volume<0.5f)
							music.volume=1;
						else
							music.volume=0;
					}
					if (Application.loadedLevel==0 || Application.loadedLevel==2)
						(GameObject.FindGameObjectWithTag("mu_tag").GetComponent(typeof(toggle_button))as toggle_button).toggle();
				}
				else if (found=="trepxe" || found=="drah")
					loadnext_exp=true;
				else if (found=="tixe" || found=="tiuq")
					Application.Quit();
				else
					loadnext=true;

				// Removes the matched letters from the end, 5 for "trats", so the same word cannot
				// match again on the next press.
				List<string> letters=new List<string>(all_letters);
				for (int n=0; n<length; n++)
					letters.RemoveAt(letters.Count-1);
				all_letters=letters.ToArray();
			}
		}
		return match;
	}
}
