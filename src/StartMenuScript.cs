/*
 * Runs the menus that come before a run. A splash screen fades in and out of black while assets
 * load, and the start screen routes touches to play, about, credits or quit. A loading screen then
 * animates a logo before initialising the game scripts and switching to EscapeTheJungle. All flow
 * goes through the shared screenPhase string. Update shows the GUI textures for the current phase
 * and OnGUI drives the splash fade. A phase set partway through Update is already seen by the
 * later checks in that same call.
 */
using UnityEngine;
using System;

[Serializable]
public class StartMenuScript : MonoBehaviour
{
	public GUITexture playButton;
	
	public GUITexture aboutButton;
	
	public GUITexture creditButton;
	
	public GUITexture exitButton;
	
	public GUITexture splashScreen;
	
	public GUITexture startScreen;
	
	public GUITexture aboutScreen;
	
	public GUITexture creditScreen;
	
	public GUITexture loadingScreen;
	
	public GUITexture loadingLogo;
	
	public Texture blackTexture;
	
	/// <summary>
	/// Loading animation frames; the shown index is logoCounter divided by loadingRate, so each
	/// frame stays up for loadingRate updates.
	/// </summary>
	public Texture[] logo;
	
	public GUIText loadingText;
	
	public int logoNo;
	
	public int logoCounter;
	
	/// <summary>
	/// Must not be zero, since logoCounter is divided by it on every loading update.
	/// </summary>
	public int loadingRate;
	
	public float alphaFadeValue;
	
	public bool fadeIn;
	
	public bool fadeOut;
	
	public ScreenManager screenManager;
	
	public PlayerScript playerScript;
	
	public PathManager pathManager;
	
	public AIScript aiScript;
	
	public SpiderScript spiderScript;
	
	public ScoreGUIScript guiScript;
	
	public GameObject startScreenObject;
	
	public GameObject endScreenObject;
	
	public virtual void Start()
	{
		//Menu Code
		screenManager.screenPhase = "SplashScreen";
		fadeIn = true;
		// Alpha 1 means the splash begins fully covered by the black quad drawn in OnGUI.
		alphaFadeValue = 1;
		
		this.loadingLogo.enabled = true;
		this.playButton.enabled = false;
		this.aboutButton.enabled = false;
		this.creditButton.enabled = false;
		this.exitButton.enabled = false;
		this.startScreen.enabled = false;
		this.aboutScreen.enabled = false;
		this.creditScreen.enabled = false;
		this.loadingScreen.enabled = false;
		this.loadingText.enabled = false;
		this.splashScreen.enabled = false;
		
	}
	
	//Main logic for the Menu
	public virtual void Update()
	{
		if (this.screenManager.screenPhase == "SplashScreen")
		{
			// The splash stays enabled for the whole phase; OnGUI does the fading over it.
			this.splashScreen.enabled = true;
			
		}
		
		if (this.screenManager.screenPhase == "StartScreen")
		{
			this.splashScreen.enabled = false;
			this.fadeOut = false;
			
			this.startScreen.enabled = true;
			this.playButton.enabled = true;
			this.aboutButton.enabled = true;
			this.creditButton.enabled = true;
			this.exitButton.enabled = true;
			
			// Only the first touch, and only on the frame it begins, is tested against each button
			// in turn.
			if (Input.touches.Length > 0)
			{
				if (this.playButton.guiTexture != null)
				{
					if (this.playButton.guiTexture.HitTest(Input.GetTouch(0).position))
					{
						if (Input.GetTouch(0).phase == TouchPhase.Began)
						{
							// Play
							this.screenManager.screenPhase = "loadingScreen1";
							this.playButton.enabled = false;
							this.aboutButton.enabled = false;
							this.creditButton.enabled = false;
							this.exitButton.enabled = false;
						}
					}
				}
				
				if (this.aboutButton.guiTexture != null)
				{
					if (this.aboutButton.guiTexture.HitTest(Input.GetTouch(0).position))
					{
						if (Input.GetTouch(0).phase == TouchPhase.Began)
						{
							this.screenManager.screenPhase = "aboutScreen";
							this.playButton.enabled = false;
							this.aboutButton.enabled = false;
							this.creditButton.enabled = false;
							this.exitButton.enabled = false;
							this.startScreen.enabled = false;
						}
					}
				}
				
				if (this.creditButton.guiTexture != null)
				{
					if (this.creditButton.guiTexture.HitTest(Input.GetTouch(0).position))
					{
						if (Input.GetTouch(0).phase == TouchPhase.Began)
						{
							this.screenManager.screenPhase = "creditScreen";
							this.playButton.enabled = false;
							this.aboutButton.enabled = false;
							this.creditButton.enabled = false;
							this.exitButton.enabled = false;
							this.startScreen.enabled = false;;
						}
					}
				}
				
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
		
		if (this.screenManager.screenPhase == "aboutScreen")
		{
			this.aboutScreen.enabled = true;
			// Unity reports the Android Back button as Escape, so either returns to the start
			// screen.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				screenManager.screenPhase = "StartScreen";
				this.aboutScreen.enabled = false;
			}
		}
		
		if (this.screenManager.screenPhase == "creditScreen")
		{
			this.creditScreen.enabled = true;
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				screenManager.screenPhase = "StartScreen";
				this.creditScreen.enabled = false;
			}
		}
		
		//Call the start funtions to load 
		if (this.screenManager.screenPhase == "loadingScreen1")
		{
			// The check comes before the increment, so setup runs on the update after logo index
			// 18 has been shown. With loadingRate 4, that happens when logoCounter is 72. logo
			// must therefore hold at least 19 textures.
			if (this.logoCounter / this.loadingRate == 18)
			{
				// Path data is set up before the AI, player, spider and GUI that depend on it; the
				// spider copies the runner's speed, so it comes after the runner.
				this.pathManager.init();
				
				this.pathManager.pathObjectReseter();
				
				this.aiScript.init();
				
				this.playerScript.init();
				
				this.spiderScript.init();
				
				this.guiScript.init();
				//Intialize UI elements
				AudioListener.volume = 1f;
				// Zeroing the counter lets a later play, after returning from the pause menu,
				// restart the loading animation from its first frame.
				this.logoCounter = 0;
				this.screenManager.screenPhase = "EscapeTheJungle";
				this.playButton.enabled = false;
				this.aboutButton.enabled = false;
				this.creditButton.enabled = false;
				this.exitButton.enabled = false;
				this.startScreen.enabled = false;;
				this.aboutScreen.enabled = false;
				this.creditScreen.enabled = false;
				this.loadingScreen.enabled = false;
				this.loadingLogo.enabled = false;
				this.loadingText.enabled = false;
			}
			
			//Loading Screen Animation
			if (this.screenManager.screenPhase == "loadingScreen1")
			{
				this.loadingScreen.enabled = true;
				this.loadingLogo.enabled = true;
				this.loadingText.enabled = true;
				this.logoCounter++;
				this.loadingLogo.texture = this.logo[this.logoCounter / loadingRate];
			}
		}
	}
	
	public virtual void OnGUI()
	{
		if (this.screenManager.screenPhase == "SplashScreen")
		{
			if (fadeIn == true)
			{
				//Code to fade in
				if (alphaFadeValue > 0)
				{
					// This branch lowers alpha from 1 toward 0 by frame time divided by 1.5 per
					// call, clearing the black cover so the splash shows.
					alphaFadeValue = alphaFadeValue - Time.deltaTime / 1.5f;
				}
				
				// Once alpha falls below zero, the path, player and AI assets load in that one
				// call, and the fade back to black begins.
				if (alphaFadeValue < 0)
				{
					fadeIn = false;
					//Call the start funtions to load 
					pathManager.loadAssets();
					playerScript.loadAssets();
					aiScript.loadAssets();
					this.loadingLogo.enabled = false;
					fadeOut = true;
				}
			}	
			
			// Because fadeOut is set in the same call, alpha already starts rising here. At 1 the
			// phase becomes StartScreen, whose Update branch hides the splash and clears fadeOut.
			if (fadeOut == true)
			{
				//Code to fade out
				if (alphaFadeValue < 1)
				{
					alphaFadeValue = alphaFadeValue + Time.deltaTime / 1.5f;
				}
				if (alphaFadeValue >= 1)
				{
					screenManager.screenPhase = "StartScreen";
				}
			}			
			
			// Black cover over the whole screen at the current alpha.
			GUI.color = new Color(0, 0, 0, alphaFadeValue);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.blackTexture);
		}
	}
}
