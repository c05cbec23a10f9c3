/*
 * Keeps the in-game score, shows it in the attached Text and flashes that Text whenever the score
 * changes. Each change sets time to 0, and Update then fades alpha in over one second and out over
 * four, stopping once time reaches 5. add_score adds 3 in the scene at build index 3 and 1
 * elsewhere, and every fifth call raises the spawner's difficulty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class score_ingame : MonoBehaviour
{
	int score;
	/// <summary>
	/// Starts at 10 so no flash runs before the first score change.
	/// </summary>
	float time = 10.0f;
	int count_to_diff = 0;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		if(time < 5)
		{
			time += Time.deltaTime;
			
			if(time < 1)
			{
				var a = Mathf.Lerp(0, 1, time / 1);
				var z = ((Text)GetComponent(typeof(Text))).color;
				z.a = a;
				((Text)GetComponent(typeof(Text))).color = z;
			}
			else
			{
				var a = Mathf.Lerp(1, 0, (time - 1) / 4);
				var z = ((Text)GetComponent(typeof(Text))).color;
				z.a = a;
				((Text)GetComponent(typeof(Text))).color = z;
			}
		}
	}
	
	public int get_score()
	{
		return score;
	}
	
	public void add_score()
	{
		if(Application.loadedLevel == 3)
		{score = score + 3;}
		else
		{score++;}
		time = 0;
		((Text)GetComponent(typeof(Text))).text = score + "";
		count_to_diff = count_to_diff + 1;
		if(count_to_diff >= 5)
		{
			((enemy_spawner)GameObject.FindGameObjectWithTag("spawner").GetComponent(typeof(enemy_spawner))).Increase_dif();	
			count_to_diff = 0;
		}
	}
	
	public void reduce_score()
	{
		score--;
		((Text)GetComponent(typeof(Text))).text = score + "";
		time = 0;
	}
	
	public void set_score(int scur)
	{
		score = scur;
		((Text)GetComponent(typeof(Text))).text = score + "";
		time = 0;
	}
	
	
}
