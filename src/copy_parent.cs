/*
 * Every frame, copies the parent's Text colour and string onto this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class copy_parent : MonoBehaviour {


	void Start () {

	te = GetComponent(typeof(Text)) as Text;
	pte = this.transform.parent.GetComponent(typeof(Text)) as Text;

}
	
	void Update () {
	te.color=pte.color;
	te.text=pte.text;
	}
	
	
	Text te;
	Text pte;
}
