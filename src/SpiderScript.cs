/*
 * Moves the chasing spider backward along the runner's waypoint list while the runner's follow
 * flag is set and the game is neither paused nor over. When it touches the Player, it sets the
 * runner's death flag. init resets position, rotation, speed and target and deactivates the
 * object, so Update does not run until the object is activated again.
 */
using System;
using UnityEngine;

[Serializable]
public class SpiderScript : MonoBehaviour
{
		public float speed;
		
		public GameObject playerOb;
		
		public PlayerScript playerScript;
		
		public Vector3 nextDest = new Vector3(999, 999, 999);
	
		public Vector3 spiderMover;
		
		public virtual void Start()
		{
		}
		
		
		public virtual void init()
		{
			this.nextDest = new Vector3(0, 2.5F, 57);
			
			// Speed is copied once, so later changes to the runner's speed reach the spider only
			// when init runs again.
			this.speed = playerScript.speed;
			
			this.spiderMover = new Vector3(0, 0, 0);
			
			this.transform.position = new Vector3(0, 30, 2);
			this.transform.rotation = Quaternion.Euler( 0, 0, 0);
			this.gameObject.SetActive(false);
		}
	
		public virtual void Update()
		{
			//Logic for following the player
			if (this.playerScript.followFlag == true &&  !(this.playerScript.pauseFlag) &&  !(this.playerScript.deathFlag))
			{
				this.animation.Play("run");
				
				this.trackPlayer();
				
				float distance = this.speed * Time.deltaTime;
				// LookAt followed by a local-z Translate moves the spider straight at its current
				// waypoint by speed times frame time.
				this.transform.LookAt(this.nextDest);
				this.transform.Translate(0, 0, distance);
			}
			
			//Stop the spider if the game is paused
			if (this.playerScript.pauseFlag == true)
			{
				this.animation.Stop();
			}
		}
		
		public virtual void trackPlayer()
		{
			if ( !(this.playerScript.pauseFlag))
			{
				this.spiderMover = this.nextDest - this.transform.position;
				// Within 2 units the spider snaps onto the waypoint and looks for it in wayPoints;
				// the element before it becomes the new target. If the waypoint is first in the
				// list or absent, nextDest stays the same and the spider holds there.
				if (this.spiderMover.magnitude < 2)
				{
					this.transform.position = this.nextDest;
					for (int i = 1; i < this.playerScript.wayPoints.Length; i++)
					{
						if (this.playerScript.wayPoints[i] == this.nextDest)
						{
							this.nextDest = this.playerScript.wayPoints[i - 1];
						}
					}
				}
			}
		}
	
		public virtual void OnTriggerEnter(Collider collider)
		{
			if (collider.gameObject.name == "Player")
			{
				this.playerScript.deathFlag = true;
			}
		}
}
