/*
 * Drives pickups on objects named power_up or Coins. While unpaused, each spins about its own
 * axis, and on touching the Player it hides itself and sets flags on the Player's PlayerScript.
 * Coins raise that script's coin counter and request the coin sound; power-ups set the invincible
 * flag and request the power sound, leaving playback to PlayerScript.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerUpScript : MonoBehaviour
{
	public GameObject playerObject;
	
	public PlayerScript playerScript;
	
	/// <summary>
	/// The coin total lives on PlayerScript; nothing here changes this field.
	/// </summary>
	public int coinCounter;
	
	public virtual void Start()
	{
		this.playerObject = GameObject.Find("Player");
		this.playerScript = (PlayerScript)this.playerObject.GetComponent("PlayerScript");
	}
	
	public virtual void Update()
	{
		if ( !(this.playerScript.pauseFlag))
		{
			if (this.gameObject.name == "power_up")
			{
				this.transform.Rotate(0, 2, 0);
			}
			if (this.gameObject.name == "Coins")
			{
				this.transform.Rotate(0, 0, 5);
			}
		}
	}
	
	//Check for collision with player
	public virtual void OnTriggerEnter(Collider collider)
	{
		// Both the other collider's name and this pickup's own name must match before anything
		// happens.
		if ( !(this.playerScript.pauseFlag) &&  (collider.gameObject.name == "Player"))
		{
			if (this.gameObject.name == "Coins")
			{
				this.gameObject.SetActive(false);
				playerScript.playCoinSounds = true;
				playerScript.coinCounter++;
			}
			
			if (this.gameObject.name == "power_up")
			{
				playerScript.invincibleFlag = true;
				playerScript.playPowerSounds = true;
				this.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Adds a new AudioSource to this object on each call and returns it configured; the method
	/// itself does not start playback.
	/// </summary>
	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource newAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
}
