/*
 * When a glove touches a body part of the opposing rig, it passes the first contact point to that
 * part's Bone. That is a regular Hit, or GloveHit if the first contact's collider is tagged Glove.
 */
using UnityEngine;

public class Glove : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D coll) 
	{
		if(gameObject.transform.root.tag == "Player" && coll.transform.root.tag == "Bot" || gameObject.transform.root.tag == "Bot" && coll.transform.root.tag == "Player")
		{
			foreach(ContactPoint2D cp in coll.contacts)
			{
				if(cp.collider.tag != "Glove")
				{
					coll.gameObject.GetComponent<Bone>().Hit(coll.contacts[0].point);
				}
				else
				{
					coll.gameObject.GetComponent<Bone>().GloveHit(coll.contacts[0].point);
				}
				break;
				
			}
			
		} 
		
		
	}
}
