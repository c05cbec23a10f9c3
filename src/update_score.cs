/*
 * When the scene starts, shows the score held by the score_handler object's score_saver in the
 * attached Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class update_score : MonoBehaviour
{
	
	public void Start()
	{
		((Text)GetComponent(typeof(Text))).text = ((score_saver)GameObject.Find("score_handler").GetComponent(typeof(score_saver))).get_score() + "";
	}
	
	public void Update()
	{
	
	}
}
