/*
 * Logs each physical collision on this object, then passes the other object's name and tag, plus
 * this object, to the shared dec component.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	public dec obj;
	// Use this for initialization
	void Start () {
		obj = GameObject.Find("DEC _dont del").GetComponent<dec>();
	}
	 
	void OnCollisionEnter(Collision other){
		print("scr:      "+transform.name+"          collided by :   "+other.transform.name+"    collided tag by :   "+other.transform.tag);
		obj.toDO(other.gameObject.name,other.gameObject.tag,    gameObject);
	}
}
