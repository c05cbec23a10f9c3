using UnityEngine;

/// <summary>
/// One explosion particle: fades out over half a second while moving away from its parent.
/// </summary>
public class exp_blip : MonoBehaviour {
	float time;
	float speed=1;

	// Use this for initialization
	void Start () 
	{
		this.gameObject.GetComponent<SpriteRenderer>().color=this.transform.parent.GetComponent<SpriteRenderer>().color;
		int score=(GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame))as score_ingame).get_score();

		if (score>0)
		{
		// Integer division: score 250 gives factor 3 for both size and speed.
		score=1 +(score/100);//the speed of the blip and its size scales with score
			this.transform.localScale*=score;
			speed*=score;
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	time += Time.deltaTime;
	float lerpedValue = time/0.5f;
	var value  =  Mathf.Lerp(1,0,lerpedValue);
		var col = this.GetComponent<SpriteRenderer>().color;
		col.a=value;
		this.GetComponent<SpriteRenderer>().color=col;//fade
		 
		 // A negative step in MoveTowards moves away from the target.
		 this.transform.position=Vector2.MoveTowards(this.transform.position,this.transform.parent.transform.position,speed*-Time.deltaTime);//make the effect go from spawn to baddie
	}

}
