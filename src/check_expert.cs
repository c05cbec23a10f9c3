/*
 * Shows a hint to type expert on some runs, based on the num_plays count and, on scene 2, on
 * whether expert mode was on; then it fades the hint out and swaps in a prompt. time starts at -2,
 * so the fade-out runs from 12 to 14 seconds after the first frame, the swap lasts until 14.2
 * seconds and the fade-in follows.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class check_expert : MonoBehaviour
{
	private bool should_refade;
	private float time;
	private bool expert_mode_was_on;

	public check_expert()
	{
		time = -2.0f;
	}

	public void Start()
	{
		// The first run only stores 0 and shows no hint.
		if (!PlayerPrefs.HasKey("num_plays"))
			PlayerPrefs.SetInt("num_plays", 0);
		else
		if (Application.loadedLevel == 2)
		{
			expert_mode_was_on = ((score_saver)(GameObject.Find("score_handler").GetComponent(typeof(score_saver)))).is_expert();
			// On scene 2 with expert mode on, no hint is shown.
			if (!(expert_mode_was_on))
				if (PlayerPrefs.GetInt("num_plays") > 3 && PlayerPrefs.GetInt("num_plays") < 7)
				{
					Debug.Log("setting text! is big");
					this.gameObject.GetComponent<Text>().text = "type expert for a greater challenge";
					should_refade = true;
				}
				else
				if (PlayerPrefs.GetInt("num_plays") >= 7)
				{
					Debug.Log("num plays is big");
					// The int overload Range(0, 2) returns 0 or 1, so the hint shows half the
					// time; the later Range(-1, 2) returns -1, 0 or 1, a one-in-three chance.
					if (UnityEngine.Random.Range(0, 2) >= 1.0f)
					{
						Debug.Log("setting text! is big");
						this.gameObject.GetComponent<Text>().text = "type expert for a greater challenge";
						should_refade = true;
					}
				}
				
		} 
		else 
			if (PlayerPrefs.GetInt("num_plays") > 3 && PlayerPrefs.GetInt("num_plays") < 7)
			{
				Debug.Log("setting text! is big");
				this.gameObject.GetComponent<Text>().text = "type expert for a greater challenge";
				should_refade = true;
			}
			else
			if (PlayerPrefs.GetInt("num_plays") >= 7)
			{
				Debug.Log("num plays is big");
				if (UnityEngine.Random.Range(- 1, 2) >= 1.0f)
				{
					Debug.Log("setting text! is big");
					this.gameObject.GetComponent<Text>().text = "type expert for a greater challenge";
					should_refade = true;
				}
			}
			
	}

	public void Update()
	{
		time += Time.deltaTime;
		if (should_refade)
		{
			float a;
			float alpha;
			Color col;
			// Between 10 and 12 the alpha falls linearly: at 11, a is 0.5 and the alpha is 0.5.
			if (!(time <= 10) && !(time >= 12))
			{
				a = (time - 10) / 2;
				alpha = Mathf.Lerp(1.0f, 0.0f, a);
				col = ((Text)(this.gameObject.GetComponent(typeof(Text)))).color;
				col.a = alpha;
				((Text)(this.gameObject.GetComponent(typeof(Text)))).color = col;
			} 
			else 
				if (!(time <= 12) && !(time >= 12.2f))
				{
					col = ((Text)(this.gameObject.GetComponent(typeof(Text)))).color;
					col.a = 0;
					((Text)(this.gameObject.GetComponent(typeof(Text)))).color = col;
					if (Application.loadedLevel == 2)
						this.gameObject.GetComponent<Text>().text = "type restart or exit";
					else
						this.gameObject.GetComponent<Text>().text = "type start to begin";
				}
				else
					if (!(time <= 12.2f))
					{
						// Fades the new text back in from 0 at 12.2 to 1 at 14.2.
						a = (time - 12.2f) / 2;
						alpha = Mathf.Lerp(0.0f, 1.0f, a);
						col = ((Text)(this.gameObject.GetComponent(typeof(Text)))).color;
						col.a = alpha;
						((Text)(this.gameObject.GetComponent(typeof(Text)))).color = col;
					}
		}
	}
}
