using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class enemy_word : MonoBehaviour {

	// Use this for initialization
	private  string word;
	public GameObject text;
	public GameObject expl;

	
	
	private float spawn_time;//blipspawn
	public GameObject blip;
	private GameObject go;

	void Start () 
	{
	// Picks a random word shorter than half the difficulty; with none, the enemy removes itself.
	var words = new List<string>();//get a list of words that are good enough and add it
	bool found=false;
	var diff =0;
	var list = new List<string>();
	foreach (string w in ((GameObject.Find("KeySpawner").GetComponent(typeof(KeySpawner)))as KeySpawner).get_enemy_words())
		list.Add(w);
	diff=(GameObject.FindGameObjectWithTag("spawner").GetComponent(typeof(enemy_spawner)) as enemy_spawner).get_diff();
	if (diff<0)
	diff=0;
		for (int i=0; i<list.Count; i++)
		{
			// Integer halving: difficulty 9 allows words of up to 3 letters.
			if (list[i].Length<diff/2)
			{
				words.Add(list[i]);
				found=true;
			}
			
		}
		
		if (found)
		{
		word = words[Random.Range(0,words.Count)];//select a random word
  	print("word is : "+word);
  	
  	go = Instantiate(text, this.transform.position, Quaternion.identity) as GameObject;
  			go.transform.SetParent(GameObject.FindGameObjectWithTag("canva").transform, false);//set this to be word on the canva
			go.transform.position=this.transform.position;

		(go.GetComponent(typeof(Text))as Text).text=word+"";

  	// Box width is twice the word length, so "cat" gives width 6.
  	this.transform.localScale=new Vector3((word.Length*2),( this.transform.localScale.y),this.transform.localScale.z);//set the size of the box acording to the size of the word
		}
		else
		{
		Destroy(this.gameObject);
		enabled=false;//no label, so no Update before the object leaves
		}
  	
  	
	}
	
	// Update is called once per frame
	void Update () 
	{
	//normal enemy speed
	float speed=0.6f;
	this.transform.position=new Vector3(this.transform.position.x,(this.transform.position.y -(speed*Time.deltaTime)),this.transform.position.z);
	// Keeps the word label on top of the box every frame.
	go.transform.position=new Vector3(this.transform.position.x,go.transform.position.y,go.transform.position.z);
	go.transform.position=new Vector3(go.transform.position.x,this.transform.position.y,go.transform.position.z);
	int height_f=50;
	// Z is fixed at 50 so the blips placed 100 further back stay behind.
	this.transform.position=new Vector3(this.transform.position.x,this.transform.position.y,height_f);

	spawn_time+=Time.deltaTime;

	// A flattened copy of the box is spawned every 0.4 seconds as a trail.
	if (spawn_time>0.4)//spawn area effect
	{
	GameObject blipper = Instantiate(blip,this.transform.position, Quaternion.identity)as GameObject;
	blipper.transform.position=new Vector3(blipper.transform.position.x,blipper.transform.position.y,blipper.transform.position.z+ 100);//put the blip behind current enemy
	blipper.transform.localScale=this.transform.localScale;//the blip is the same size as the enemy
	blipper.transform.localScale=new Vector3(blipper.transform.localScale.x,blipper.transform.localScale.y*0.3f,blipper.transform.localScale.z);
	spawn_time=0;
	}
	}
	public virtual  void send_word(  string woord)//did this called object get the test word
	{
		print ("got word:"+woord);
		// Only an exact match destroys this enemy; a hit is worth two points and also removes the
		// label.
		if (woord==word)
		{
			print("got score! ");
			GameObject go=Instantiate(expl,this.transform.position, Quaternion.identity) as GameObject;
		(go.GetComponent(typeof(explosion))as explosion).set_color(new Color(1,1,1,1));
		Destroy(this.gameObject);
		(GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame))as score_ingame).add_score();
		(GameObject.FindGameObjectWithTag("scores").GetComponent(typeof(score_ingame))as score_ingame).add_score();//add two
		Destroy(this.go);
		
								
		}	
	}
}
