/*
 * Switches global audio volume between 1 and 0, through toggle or a mouse click. The attached Text
 * fades to full alpha when sound is on and to 0.3 when it is off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class toggle_button : MonoBehaviour
{
	
	/// <summary>
	/// Starts at 10 so the Text begins at its final alpha without a fade.
	/// </summary>
	float time = 10.0f;
	int is_on = 1;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		float animtime = 0.2f;
		float t = 0;
		float alpha;
		// animtime and deltaTime both scale with timeScale, so the fade lasts about 0.2 real
		// seconds.
		animtime *= Time.timeScale;
		
		// toggle and OnMouseDown reset time to 0, so the alpha moves to 1 or 0.3 over animtime.
		if (time < animtime){time += Time.deltaTime;}
		
		t = time/animtime;
		
		if(is_on == 1){alpha = Mathf.Lerp(0.3f, 1, t);}
		
		else{alpha = Mathf.Lerp(1,0.3f,t);}
		
		var z = ((Text)GetComponent(typeof(Text))).color;
		z.a = alpha;
		((Text)GetComponent(typeof(Text))).color = z;
	}
	
	public void toggle()
	{
		if(is_on == 1)
		{
			is_on = 0;
			AudioListener.volume = 0;
		}
		else
		{
			is_on = 1;
			AudioListener.volume = 1;
		}
		time = 0;
	}
	
	public void OnMouseDown()
	{
		if(is_on == 1)
		{
			is_on = 0;
			AudioListener.volume = 0;
		}
		else
		{
			is_on = 1;
			AudioListener.volume = 1;
		}
		time = 0;
	}
}
