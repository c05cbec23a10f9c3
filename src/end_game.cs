using UnityEngine;

public class end_game : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any trigger contact counts as a loss: the score is saved before level 2 loads.
	/// </summary>
	void OnTriggerEnter2D()
	{
		print ("lost!");
		(GameObject.Find("score_handler").GetComponent(typeof(score_saver)) as score_saver).set_score();
		Application.LoadLevel(2);//second level, read top scores and restart from there
	}
}
