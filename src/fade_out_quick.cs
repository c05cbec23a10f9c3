/*
 * Fades the attached SpriteRenderer from opaque to transparent over two seconds from its first
 * frame and destroys the object after three.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class fade_out_quick : MonoBehaviour
{
	float time;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		time += Time.deltaTime;
		
		if(time > 0)
		{
			// Mathf.Lerp clamps t, so alpha stays at 0 from two seconds on.
			float t = time / 2;
			float alpha = Mathf.Lerp(1, 0, t);
			Color z = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
			z.a = alpha;
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = z;
			if(time > 3)
			{
				Destroy(this.gameObject);
			}
		}
		
	
	}
}
