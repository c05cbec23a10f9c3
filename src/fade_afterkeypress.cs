/*
 * Waits for any key, then starts enemy spawning and fades this Text from opaque to clear over
 * three seconds, destroying it after five.
 */
using UnityEngine;
using UnityEngine.UI;

public class fade_afterkeypress : MonoBehaviour {
	private float time;
	bool may_start;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (may_start)
		{
		time += Time.deltaTime;
			float lerpedValue = time/3;
		// Lerp clamps, so alpha stays at 0 from three to five seconds.
		var value  =  Mathf.Lerp(1,0,lerpedValue);
		var col=(gameObject.GetComponent(typeof(Text))as Text).color;
		col.a=value;
			(gameObject.GetComponent(typeof(Text))as Text).color=col;
			if(time>5)
			Destroy(this.gameObject);
			
		}
		// Later presses call start_spawn again, which only sets the same flag again.
		if (Input.anyKeyDown)
		{
			may_start=true;
			((GameObject.FindGameObjectWithTag("spawner").GetComponent(typeof(enemy_spawner)))as enemy_spawner).start_spawn();
		}
	}
}
