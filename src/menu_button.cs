/*
 * Once eight seconds have passed, any key press loads the scene at build index 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class menu_button : MonoBehaviour
{
	float time;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		time += Time.deltaTime;
		
		if(Input.anyKeyDown && time > 8)
		{
			Application.LoadLevel(1);
		}
	
	}
}
