/*
 * Survives scene loads. When set_score is called, it copies the score from the object tagged
 * "scores" and records whether the scene at build index 3 was active, so later scenes can read
 * both.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class score_saver : MonoBehaviour
{
	
	int score;
	bool was_expert = false;
	
	public void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
	
	}
	
	public void set_score()
	{
		score = ((score_ingame)GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame))).get_score();
		if(Application.loadedLevel == 3)
		{was_expert = true;}
		else
		{was_expert = false;}
	}
	
	public int get_score()
	{
		return score;
	}
	
	public bool is_expert()
	{
		return was_expert;
	}
}
