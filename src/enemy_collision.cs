/*
 * On a trigger contact, the enemy leaves an explosion in its own sprite colour and destroys
 * itself. It also scores a point and plays a sound through tagged scene objects.
 */
using UnityEngine;

public class enemy_collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D()
	{
		GameObject go=Instantiate(expl,this.transform.position, Quaternion.identity) as GameObject;
		(go.GetComponent(typeof(explosion))as explosion).set_color(gameObject.GetComponent<SpriteRenderer>().color);
		// Destroy takes effect at the end of the frame, so the score and sound calls below still
		// run.
		Destroy(this.gameObject);
		(GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame))as score_ingame).add_score();
		(GameObject.FindGameObjectWithTag("sfx").GetComponent(typeof(sfx_controller))as sfx_controller).playsfx();
		
								
	}
	
	public GameObject expl;
}
