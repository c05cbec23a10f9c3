using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns enemies on a timer; difficulty shortens the interval, raises the spawn chance and adds
/// types to the random pool.
/// </summary>
public class enemy_spawner : MonoBehaviour {

	// Use this for initialization
	private float time;
	private int diff;
	private float spawn_time=1.5f;
	private int chance_to_spawn=50;
	private List<GameObject> enemy_types = new List<GameObject>();
	public GameObject enemy_normal;//the protype for the enemies
	public GameObject enemy_step;//diff enemies
	public GameObject enemy_cross;//this guy is little faster that the others, like him
	public GameObject enemy_superfast;
	public GameObject enemy_small;
	public GameObject enemy_word;//diff enemy, with word to destroy
	private bool may_begin;
	private float extra_chance;

	void Start () 
	{
	enemy_types.Add(enemy_normal);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		time+=Time.deltaTime;
		// Each failed roll adds 0.4 seconds to extra_chance, so the next attempt comes sooner; a
		// normal spawn resets it.
		if (time+extra_chance>spawn_time && may_begin)//time to spawn a new enemy
		{
			float ran =Random.Range(0,100);
			if (ran>chance_to_spawn)//if the chance for spawn is good
			{
				// Word enemy chance is 10% plus 0.1% per difficulty step; at difficulty 0 the roll
				// spawns nothing.
				if (Random.Range(0f,100f)<10+(0.1f*diff))//chance to get word, based on the diffiulty
				{
					if (diff>0)
					{
					// Z is 100 here but lost, since the value is stored as a Vector2.
					Vector2 pos = new Vector3(Random.Range(-6f,6f),this.transform.position.y,100);
					Instantiate(enemy_word, pos, Quaternion.identity);
					}
				}
				else
				{
				var go_to_spawn= enemy_types[Random.Range(0,enemy_types.Count)];//get a random enemy
				Vector2 pos = new Vector2(Random.Range(-6f,6f),this.transform.position.y);//get a random x pos, y stays the same , spawner çpos
				Instantiate(go_to_spawn, pos, Quaternion.identity);
				extra_chance=0;
				}
			}
			else
			extra_chance+=0.4f;
			
			time=0;//reset time
		}
	}
	public virtual  void Increase_dif()
	{
		diff++;
		// After 8 raises the interval would go below 0.3, so it jumps back to 1 second.
		spawn_time-=0.15f;
		if (spawn_time<0.3f)
		spawn_time=1;
		chance_to_spawn-=2;
		if (chance_to_spawn<1)
		chance_to_spawn=0;
		
		// Adding a type again raises its share of the pool, since picks are uniform over the list.
		switch(diff)
		{
			case 1:
			//add the step stacker
			enemy_types.Add(enemy_step);
			break;
			
			case 2:
			//add the side-to-side bot
			enemy_types.Add(enemy_cross);
			break;
			
			case 3:
			//intensify amount of stacker
			enemy_types.Add(enemy_step);
			break;
			
			case 4:
			//adde small, easily missed too
			enemy_types.Add(enemy_small);
			break;
			
			case 5:
			enemy_types.Add(enemy_cross);
			break;
			
			case 6:
			enemy_types.Add(enemy_superfast);
			break;
			
			
		}
	}
	public virtual  void start_spawn()
	{may_begin=true;}
	public virtual  int get_diff()
	{return diff;}
}
