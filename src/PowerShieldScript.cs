/*
 * Spins the shield on every unpaused frame. When its trigger touches an obstacle, it hides that
 * obstacle and spawns a matching explosion that is destroyed after one second. The Player's
 * PlayerScript is found by object name at Start and supplies the pause flag that gates both the
 * spin and the collisions. Obstacles are told apart only by the name of the collider's game
 * object, so an obstacle with any other name passes through untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerShieldScript : MonoBehaviour
{
	public GameObject gorillaExplosion;
	public GameObject straightTreexplosion;
	public GameObject brokenTreeExplosion;
	public GameObject stoneExplosion;
	public GameObject playerObject;
	
	public PlayerScript playerScript;
	
	public virtual void Start()
	{	
		// Find returns an active object called Player; every later frame reads playerScript, so
		// one must exist when Start runs.
		this.playerObject = GameObject.Find("Player");
		this.playerScript = (PlayerScript)this.playerObject.GetComponent("PlayerScript");
	}
	
	public virtual void Update()
	{
		if ( !(this.playerScript.pauseFlag))
		{
			this.transform.Rotate(0, 5, 0);
		}
	}
	
	//Check for collision with obstacles
	public virtual void OnTriggerEnter(Collider collider)
	{
		if ( !(this.playerScript.pauseFlag))
		{
			if (collider.gameObject.name == "Gorilla_HowlColl")
			{
				// For the gorilla the hit collider is a child object, so its parent is hidden and
				// the explosion spawns at the parent's position instead.
				collider.gameObject.transform.parent.gameObject.SetActive(false);
				// Every branch takes the rotation of the shield's own parent, so the shield is
				// expected to sit under a parent transform.
				GameObject o = (GameObject)Instantiate(gorillaExplosion, collider.gameObject.transform.parent.gameObject.transform.position, this.gameObject.transform.parent.gameObject.transform.rotation);
				Destroy(o, 1.0F);
			}
			
			if (collider.gameObject.name == "treenew2")
			{
				collider.gameObject.SetActive(false);
				GameObject o = (GameObject)Instantiate(brokenTreeExplosion, collider.gameObject.transform.position, this.gameObject.transform.parent.gameObject.transform.rotation);
				Destroy(o, 1.0F);
			}
			
			if (collider.gameObject.name == "stones")
			{
				collider.gameObject.SetActive(false);
				GameObject o = (GameObject)Instantiate(stoneExplosion, collider.gameObject.transform.position, this.gameObject.transform.parent.gameObject.transform.rotation);
				Destroy(o, 1.0F);
			}
			
			if (collider.gameObject.name == "Cube")
			{
				collider.gameObject.SetActive(false);
				GameObject o = (GameObject)Instantiate(straightTreexplosion, collider.gameObject.transform.position, this.gameObject.transform.parent.gameObject.transform.rotation);
				Destroy(o, 1.0F);
			}
		}
	}
}
