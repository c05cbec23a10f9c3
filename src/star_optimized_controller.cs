/*
 * Animates one background star. Start randomizes its scale, drift speed, position and fade
 * timings. FixedUpdate fades it in, then out, and drifts it vertically in scenes 0 and 2. Once the
 * fade-out has run long enough, move_star recycles it to a new spot.
 */
using System;
using UnityEngine;

[Serializable]
public class star_optimized_controller : MonoBehaviour
{
	private SpriteRenderer sr;
	private float timer;
	private int fadein_timer = 2;
	private int fadeout_timer = 2;
	
	private int red = 255;
	private int green = 255;
	private int blue = 255;
	
	private float time_mod;
	
	private float speed = 0.1f;
	private int dir_y = 1;
	private bool first = true;
	
	public void Start()
	{
		sr = (SpriteRenderer)transform.GetComponent(typeof(SpriteRenderer));
		if(sr == null)
		{
			Debug.Log("star could not find sprite renderer :(");
		}
		
		// The cast truncates, so fadein_timer is 1, 2 or 3; fadeout_timer adds 1 to 7 to that,
		// e.g. 2 + 4.6 gives 6.
		fadein_timer = (int)UnityEngine.Random.Range(1, 3.5f);
		fadeout_timer = (int)(fadein_timer + UnityEngine.Random.Range(1.0f, 7.0f));
		
		float origscale = transform.localScale.x;
		float finalscale = UnityEngine.Random.Range(0.7f * origscale, origscale);
		transform.localScale = new Vector2(finalscale, finalscale);
		
		sr.color = new Color32((byte)red, (byte)green, (byte)blue, (byte)0);
		
		speed = UnityEngine.Random.Range(1.0f, 3.0f);
		
		transform.position = new Vector2(UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(-7f, 7f));
		
		time_mod = UnityEngine.Random.Range(1.2f, 2f);
		
		// Scene 1 stretches both fades fourfold and halves the star's scale.
		if(Application.loadedLevel == 1)
		{
			fadein_timer = fadein_timer * 4;
			fadeout_timer = fadeout_timer * 4;
			
			transform.localScale = transform.localScale * 0.5f;
		}
	}
	
	public void FixedUpdate()
	{
		timer += Time.deltaTime;
		if(timer <= fadeout_timer)
		{
			// Using deltaTime as t moves alpha a fraction of the remaining gap each step, so it
			// eases toward 255 rather than reaching it at a fixed time.
			sr.color = Color32.Lerp(sr.color, new Color32((byte)red, (byte)green, (byte)blue, (byte)255), Time.deltaTime * 1);
		}
		else
		{
			sr.color = Color32.Lerp(sr.color, new Color32((byte)red, (byte)green, (byte)blue, (byte)0), Time.deltaTime);
			// time_mod delays the recycle; e.g. fadeout_timer 6 with time_mod 1.5 recycles at 9
			// seconds.
			if(timer > fadeout_timer * time_mod)
			{
				move_star();
			}
		}
		if(Application.loadedLevel == 0)
		{
			// A negative maxDistanceDelta makes MoveTowards move away from (0,150), so while dir_y
			// is 1 stars sink in scene 0 and rise in scene 2.
			transform.position = Vector2.MoveTowards(transform.position, new Vector2(0, 150), -speed * dir_y * Time.deltaTime * 0.15f);
		}
		else if (Application.loadedLevel == 2)
		{
			transform.position = Vector2.MoveTowards(transform.position, new Vector2(0, 150), speed * dir_y * Time.deltaTime * 0.15f);
		}
	}
	
	public void move_star()
	{
		if(Application.loadedLevel == 2)
		{
			int side = 0;
			// Retries until Range(-1,2) gives -1 or 1, placing the star 1 to 2 units left or right
			// of centre.
			while(side == 0)
			{
				side = UnityEngine.Random.Range(-1, 2);
			}
			transform.position = new Vector2(UnityEngine.Random.Range(1f, 2f)*side, UnityEngine.Random.Range(-6f, 6f));
		}
		else if(Application.loadedLevel == 0)
		{
			transform.position = new Vector2(UnityEngine.Random.Range(-1.5f, 1.5f), UnityEngine.Random.Range(-6f, 6f));
		}
		else
		{
			transform.position = new Vector2(UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(-7f, 7f));
		}
		
		sr.color = new Color32((byte)red, (byte)green, (byte)blue, (byte)0);
		
		timer = 0;
		
		// Only the first recycle flips dir_y, reversing the drift for the rest of the star's life.
		if(first)
		{
			dir_y = -dir_y;
			first = false;
		}
	}
}
