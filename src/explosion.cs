using UnityEngine;

/// <summary>
/// Spawns 8 to 14 particles just around itself, pointed at its center and parented to it.
/// </summary>
public class explosion : MonoBehaviour {

	// Use this for initialization
	public GameObject blip;//the spawner gameobject for the expolosion blips
	void Start () {
		// The int Random.Range excludes its upper bound, so 15 is never drawn.
		var amount= Random.Range(8,15);//create a bunch of blips
		for (int i=0; i<amount ; i++)
		{
		var start_new = new Vector2(Random.Range(-0.1f,0.1f)+this.transform.position.x,Random.Range(-0.1f,0.1f)+this.transform.position.y);
		GameObject bleep =Instantiate(blip, start_new, Quaternion.identity)as GameObject;
		bleep.transform.rotation =  Quaternion.LookRotation(Vector3.forward, this.transform.position - bleep.transform.position);//face towards the parent
				bleep.transform.parent= this.transform;//allow the blip to check the parent position
		
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Particles read their color from this renderer in their own Start, so it must be set in the
	/// same frame as Instantiate.
	/// </summary>
	public virtual  void set_color(  Color col)//sets the color of the explosion
	{
	this.gameObject.GetComponent<SpriteRenderer>().color=col;
	}
}
