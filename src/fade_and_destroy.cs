using UnityEngine;
using UnityEngine.UI;
public class fade_and_destroy : MonoBehaviour {



	private float time;
	void Start () {
	
	}
	
	// Update is called once per frame


	bool move;
	float time_move;
	Vector2 start_pos;
	Vector2 end_pos;
	float anim_time=8;
	void Update () 
	{
		time+=Time.deltaTime;
		// Fades out over the second half of anim_time.
		if (time>anim_time/2)//fade out
		{
							float lerpedValue = (time-anim_time/2)/(anim_time/2);
							var value  =  Mathf.Lerp(1,0,lerpedValue);
							var col=(gameObject.GetComponent(typeof(Text))as Text).color;
							col.a=value;
							(gameObject.GetComponent(typeof(Text))as Text).color=col;
		}
		// At three quarters of anim_time, physics takes over and the text falls at half gravity.
		if (time>anim_time/1.333f)
		{
		(gameObject.GetComponent(typeof(Rigidbody2D))as Rigidbody2D).isKinematic = false;//make rigidbody affect the gameobject after the text runs through the destructoir
		(gameObject.GetComponent(typeof(Rigidbody2D))as Rigidbody2D).gravityScale=0.5f;//fatoir 1 = g*1
		move=false;
			
		}
		if (time>anim_time+2)
		{
		Destroy(this.gameObject);
		}
		if (move)
		{
			time_move+=Time.deltaTime;
			float lerpedValue2 = time_move/0.5f;
			this.transform.position=Vector2.Lerp(start_pos,end_pos,lerpedValue2);
			// Compares total time, not time_move, so the trigger is dropped once half a second has
			// passed since set_fade.
			if (time>0.5f)
				{
				if((gameObject.GetComponent(typeof(Collider2D))as Collider2D).isTrigger)
				(gameObject.GetComponent(typeof(Collider2D))as Collider2D).isTrigger=false;//in order to stop the killing 
			}
		}
	}
	public virtual  void set_fade(  float tid)
	{
	time=0;
	// The whole animation, including the 2 seconds before destruction, takes tid+1 seconds.
	anim_time=tid-1;
	}
	public virtual  void go_to_pos(  Vector2 pos)
	{
	move=true;
	start_pos = this.transform.position;
	end_pos=pos;
	(gameObject.GetComponent(typeof(Collider2D))as Collider2D).isTrigger=true;//a bit of a hack to make this not hurt players, but is destroyed
	}
}
