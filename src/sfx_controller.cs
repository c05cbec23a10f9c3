/*
 * Plays a random clip from a_clips on the attached AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class sfx_controller : MonoBehaviour
{
	public AudioClip[] a_clips;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
	
	}
	
	public void playsfx()
	{		
		GetComponent<AudioSource>().clip = a_clips[UnityEngine.Random.Range(0, a_clips.Length)];
		GetComponent<AudioSource>().Play();
	
		// Range(0,2) on ints returns 0 or 1, so each call has an even chance of double pitch.
		if(UnityEngine.Random.Range(0,2) > 0)
		{
			GetComponent<AudioSource>().pitch = 2;
		}
		else
		{
			GetComponent<AudioSource>().pitch = 1;
		}
	}
}
