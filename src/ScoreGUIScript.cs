/*
 * Runs the in-game overlay while the screen phase is EscapeTheJungle. Update refreshes the score,
 * coin count, power meter and spider icon height during play and handles the pause menu's touch
 * buttons. OnGUI animates the black letterbox shutters and the fade to black on death. Of the
 * other scripts it reads, it writes only the runner's pause flag (on resume) and the shared screen
 * phase (on menu). init sets the shutters and icon scale and runs both from Start and again when
 * StartMenuScript finishes loading.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreGUIScript : MonoBehaviour
{
	public GameObject playerOb;
	
	public GameObject spiderOb;
	
	public PlayerScript playerScript;
	
	public AIScript aiScript;
	
	public Texture levelZeroPower;
	
	public Texture level12Power;
	
	public Texture level25Power;
	
	public Texture level37Power;
	
	public Texture level50Power;
	
	public Texture level62Power;
	
	public Texture level75Power;
	
	public Texture level87Power;
	
	public Texture level100Power;
	
	public Texture blackTexture;
	
	public GUIText scoreText;
	
	public GUIText coinText;
	
	/// <summary>
	/// Lowest and highest y the spider icon may take.
	/// </summary>
	public float minimumPoint;
	
	public float maximunPoint;
	
	public float scale;
	
	public float alphaFadeValue;
	
	public float lower_shutter;
	
	public float upper_shutter;
	
	public float cinematicBarLength;
	
	public GUITexture coin;
	
	public GUITexture resumeButton;
	
	public GUITexture menuButton;
	
	public GUITexture exitButton;
	
	public GUITexture transparentBG;
	
	public GUITexture powerMeter;
	
	public GUITexture spider;
	
	public ScreenManager screenManager;
	
	public virtual void Start()
	{
		this.init();
	}
	
	public virtual void init()
	{
		// Spreads the icon's travel over 38 distance units. With maximunPoint 0.9 and minimumPoint
		// 0.14, scale is 0.02, so the icon hits the bottom at a distance of 43.
		scale = (this.maximunPoint -  this.minimumPoint) / 38;
		
		// Both shutters start at mid-screen, so the two black bars drawn in OnGUI begin by
		// covering the whole screen.
		this.lower_shutter = Screen.height / 2;
		this.upper_shutter = Screen.height / 2;
		
		this.resumeButton.enabled = false;
		this.menuButton.enabled = false;
		this.exitButton.enabled = false;
		this.transparentBG.enabled = false;
		
		// The death fade keeps adding to this value, so it must return to zero before a replay.
		this.alphaFadeValue = 0;
	}
	
	public virtual void Update()
	{
		//Update Score and Coin Display
		if (this.screenManager.screenPhase == "EscapeTheJungle")
		{
			
			if ( !(this.playerScript.deathFlag) &&  this.playerScript.gameFlag == true &&  !(this.playerScript.pauseFlag))
			{
				float positionY;
				
				//Update the power meter
				if (this.playerScript.invincibleFlag == true)
				{
					// Lower timer values show a fuller meter, in eight bands of about 62 from 0 to
					// 500. For example, 200 falls in 187 to 250 and shows level62Power. A timer
					// outside 0 to 500 keeps the previous texture.
					if (this.playerScript.powerUp_timer >= 0 && this.playerScript.powerUp_timer < 62)
					{
						this.powerMeter.texture = this.level100Power;
					}
					if (this.playerScript.powerUp_timer >= 62 && this.playerScript.powerUp_timer < 125)
					{
						this.powerMeter.texture = this.level87Power;
					}
					if (this.playerScript.powerUp_timer >= 125 && this.playerScript.powerUp_timer < 187)
					{
						this.powerMeter.texture = this.level75Power;
					}
					if (this.playerScript.powerUp_timer >= 187 && this.playerScript.powerUp_timer < 250)
					{
						this.powerMeter.texture = this.level62Power;
					}
					if (this.playerScript.powerUp_timer >= 250 && this.playerScript.powerUp_timer < 312)
					{
						this.powerMeter.texture = this.level50Power;
					}
					if (this.playerScript.powerUp_timer >= 312 && this.playerScript.powerUp_timer < 375)
					{
						this.powerMeter.texture = this.level37Power;
					}
					if (this.playerScript.powerUp_timer >= 375 && this.playerScript.powerUp_timer < 437)
					{
						this.powerMeter.texture = this.level25Power;
					}
					if (this.playerScript.powerUp_timer >= 437 && this.playerScript.powerUp_timer <= 500)
					{
						this.powerMeter.texture = this.level12Power;
					}
				}
				else
				{
					this.powerMeter.texture = this.levelZeroPower;
				}
				
				//Going down continious
				// The icon sits at maximunPoint when 5 units away and drops by scale for every
				// further unit, clamped at minimumPoint. With scale 2 and distance 20 it sits at
				// max minus 30. Distances under 5 place it above maximunPoint.
				if ((this.maximunPoint - (this.scale) * (Vector3.Distance(this.playerOb.transform.position, this.spiderOb.transform.position)- 5)) >= this.minimumPoint)
				{
					positionY = this.maximunPoint - (this.scale) * (Vector3.Distance(this.playerOb.transform.position, this.spiderOb.transform.position) - 5);
				}
				else 
				{
					positionY = this.minimumPoint;
				}
				
				Vector3 tempPosition = this.spider.transform.position;
				tempPosition.y = positionY;
				this.spider.transform.position = tempPosition;
				
				// Both texts are rebuilt every unpaused frame from the runner's current values.
				this.scoreText.text = playerScript.distanceTravelled +  "M";
				this.coinText.text = this.playerScript.coinCounter +  "";
			}
			
			if (this.playerScript.pauseFlag)
			{
				// Only the first touch is tested, and only on the frame it begins, so holding a
				// finger on a button does not trigger it again.
				if (Input.touches.Length > 0)
				{
					//Resume
					if (this.resumeButton.guiTexture != null)
					{
						if (this.resumeButton.guiTexture.HitTest(Input.GetTouch(0).position))
						{
							if (Input.GetTouch(0).phase == TouchPhase.Began)
							{
								this.playerScript.pauseFlag = false;
								//Hide the buttons
								this.resumeButton.enabled = false;
								this.menuButton.enabled = false;
								this.exitButton.enabled = false;
								this.transparentBG.enabled = false;
							}
						}
					}
					
					//Main
					if (this.menuButton.guiTexture != null)
					{
						if (this.menuButton.guiTexture.HitTest(Input.GetTouch(0).position))
						{
							if (Input.GetTouch(0).phase == TouchPhase.Began)
							{
								// Leaving for the menu hides every overlay element, including this
								// object's own texture, so nothing from the run shows over the
								// start screen.
								this.screenManager.screenPhase = "StartScreen";
								this.resumeButton.enabled = false;
								this.menuButton.enabled = false;
								this.exitButton.enabled = false;
								this.transparentBG.enabled = false;
								this.scoreText.enabled = false;
								this.coinText.enabled = false;
								this.guiTexture.enabled = false;
								this.spider.enabled = false;
								this.powerMeter.enabled = false;
								this.coin.enabled = false;
								
							}
						}
					}
					
					//Exit
					if (this.exitButton.guiTexture != null)
					{
						if (this.exitButton.guiTexture.HitTest(Input.GetTouch(0).position))
						{
							if (Input.GetTouch(0).phase == TouchPhase.Began)
							{
								Application.Quit();
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void OnGUI()
	{
		if (this.screenManager.screenPhase == "EscapeTheJungle")
		{
			//Shutter code inside the OnGUI because it needs to be drawn every frame.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, this.upper_shutter), this.blackTexture);
			// The lower bar starts at lower_shutter and is a full screen tall, so it always
			// reaches past the bottom edge.
			GUI.DrawTexture(new Rect(0, this.lower_shutter, Screen.width, Screen.height), this.blackTexture);
			
			//Shutter logic is here
			if ( !this.playerScript.gameFlag &&  this.aiScript.startCinematicsFlag == true)
			{
				// When the AI starts its cinematic before play, each bar moves 5 pixels per OnGUI
				// call until it is cinematicBarLength tall. OnGUI can run several times per frame,
				// so this speed is per call, not per second.
				if (this.upper_shutter > this.cinematicBarLength)
				{
					this.upper_shutter = this.upper_shutter - 5;
				}
				
				if (this.lower_shutter < Screen.height- this.cinematicBarLength)
				{
					this.lower_shutter = this.lower_shutter + 5;
				}
			}
			
			//Shutter open during gameflag
			if ( !(this.playerScript.deathFlag) &&  this.playerScript.gameFlag == true &&  !(this.playerScript.pauseFlag))
			{
				// During play the bars keep moving 5 pixels per call until both have left the
				// screen.
				if (this.upper_shutter > 0)
				{
					this.upper_shutter = this.upper_shutter - 5;
				}
				
				if (this.lower_shutter < Screen.height)
				{
					this.lower_shutter = this.lower_shutter + 5;
				}
			}
			
			if (this.playerScript.pauseFlag == true)
			{
				// The pause buttons are re-enabled on each GUI call while paused; the resume and
				// menu handlers in Update hide them again.
				this.transparentBG.enabled = true;
				this.resumeButton.enabled = true;
				this.menuButton.enabled = true;
				this.exitButton.enabled = true;
			}
			
			if (this.playerScript.deathFlag == true)
			{
				// Each OnGUI call adds frame time divided by 1.5. At one call per frame, the black
				// cover becomes opaque 1.5 seconds after death.
				this.alphaFadeValue = this.alphaFadeValue + Time.deltaTime / 1.5f;
				GUI.color = new Color(0, 0, 0, this.alphaFadeValue);
				
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.blackTexture);
				
			}
		}
	}
	
}
