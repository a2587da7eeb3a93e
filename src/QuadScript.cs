/*
 * Turns this quad to the camera's rotation each frame so it faces the view, except while the
 * runner is sliding down or up, when it keeps its last rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class QuadScript : MonoBehaviour
{
	public GameObject playerOb;
	
	public PlayerScript playerScript;
	
	public virtual void Start()
	{
		this.playerOb = GameObject.Find("Player");
		this.playerScript = (PlayerScript)this.playerOb.GetComponent("PlayerScript");
	}
	
	public virtual void Update()
	{
		if ( !(this.playerScript.slideDown_flag) &&  !(this.playerScript.slideUp_flag))
		{
			//Quad follows the camera
			this.transform.rotation = Camera.main.transform.rotation;
		}
	}
}
