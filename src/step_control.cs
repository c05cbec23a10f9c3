/*
 * Moves the object sideways in steps of move_amount. Each step slides over move_time, then waits
 * until anim_time before choosing the next. The step keeps the direction of side unless the edge
 * at 7*side is within one step, in which case it reverses; afterwards side flips at random half
 * the time.
 */
using System;
using UnityEngine;

[Serializable]
public class step_control : MonoBehaviour
{
	float speed = 2f;
	
	float time = 0;
	float move_time = 0.3f;
	float anim_time = 1.5f;
	float scale_up_time = 0.2f;
	int side = 0;
	float move_amount = 2;
	
	float start_posx;
	float end_posx;
	
	public void Start()
	{
		start_posx = transform.position.x;
		end_posx = start_posx;
		while(side == 0)
		{
			side = UnityEngine.Random.Range(-1, 2);
		}
	}
	
	public void FixedUpdate()
	{
		time += Time.deltaTime;
		// Lerp clamps t, so x holds at end_posx from 0.3 to 1.5 seconds.
		transform.position = new Vector3(Mathf.Lerp(start_posx,end_posx,time/move_time),transform.position.y,transform.position.z);
		
		if(time > anim_time)
		{
			var distance_to_side = Mathf.Abs(transform.position.x - 7 * side);
			Debug.Log("distance to side: " + distance_to_side);
			if(distance_to_side > move_amount + 0.1f)
			{
				Debug.Log("can move to original side");
				start_posx = end_posx;
				end_posx += side * move_amount;
			}
			else
			{
				Debug.Log("has to change direction once");
				
				side = -side;
				
				start_posx = end_posx;
				end_posx += side * move_amount;
			}
			if(UnityEngine.Random.Range(0,2) == 0)
			{
				side = -side;
			}
			
			time = 0;
		}
	}
}
