/*
 * Keeps the attached UI Text opaque for two seconds, fades its alpha to zero over the next four,
 * then destroys the object after twelve seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class fade_out : MonoBehaviour
{
	float time;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		time += Time.deltaTime;
		
		if(time > 2)
		{
			float t = (time - 2) / 4;
			float alpha = Mathf.Lerp(1, 0, t);
			Color z = ((Text)GetComponent(typeof(Text))).color;
			z.a = alpha;
			((Text)GetComponent(typeof(Text))).color = z;
			if(time > 12)
			{
				Destroy(this.gameObject);
			}
		}
		
	
	}
}
