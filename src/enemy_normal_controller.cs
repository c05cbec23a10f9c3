using UnityEngine;

public class enemy_normal_controller : MonoBehaviour {

	// Use this for initialization
	private int dir = 0;
	private float speed=1.8f;
	void Start ()
	{
	// Loops until dir is -1 or 1, since the int cast can also give 0.
	while(dir==0)//go sideways while moving backwards
  	dir = (int)Random.Range(-1,2);//get a random int between -1 and 1
  	// Integer division: difficulty below 15 adds nothing to the speed.
  	speed= speed + (GameObject.FindGameObjectWithTag("spawner").GetComponent(typeof(enemy_spawner))as enemy_spawner).get_diff()/15;


}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
	
	// Matched by the instantiated name, so renaming the prefab changes which speed rule applies.
	if (this.transform.name !="enemy_superfast(Clone)") //normal enemies
		this.transform.position=new Vector3(this.transform.position.x,(this.transform.position.y -(speed*Time.deltaTime)),this.transform.position.z);
	else //superfast enemer speed comp.
		this.transform.position=new Vector3(this.transform.position.x,(this.transform.position.y -(speed*Time.deltaTime*1.5f)),this.transform.position.z);
		
	
	if (this.transform.name =="enemy_cross(Clone)") //bit more speed for the crosser with bit more alert and fast turnaround
	{
	
	this.transform.position=new Vector3((this.transform.position.x +((speed*1.5f)*Time.deltaTime*dir)),this.transform.position.y,this.transform.position.z);
	
	// The cross enemy bounces between x=-8 and 8.
	if (this.transform.position.x>8)
	{dir=-dir;}
	else if (this.transform.position.x<-8)
	{dir=-dir;}
	
	
	
}
	}
}
