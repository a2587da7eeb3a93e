/*
 * Drives the end-of-run screen and the replay loading sequence from the string phase held by
 * screenManager. Start hides every end and loading element. When the phase is "EndScreen", Update
 * shows the results from the saved distance and coin count and reacts to the first touch on the
 * replay, menu or exit button. Replay switches the phase to "loadingScreen2", where a counter
 * steps through the logo textures as a loading animation. When the animation finishes, it
 * reinitialises the path, AI, player, spider and score components and enters "EscapeTheJungle".
 */
using System;

[Serializable]
public class EndScreenScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture endScreen;
	public UnityEngine.GUITexture replayButton;
	public UnityEngine.GUITexture menuButton;
	public UnityEngine.GUITexture exitButton;
	public UnityEngine.GUITexture loadingScreen;
	public UnityEngine.GUITexture loadingLogo;
	/// <summary>
	/// Frames of the loading animation, indexed by logoCounter / loadingRate with integer division;
	/// the last frame shown is index 18, so it needs at least 19 entries.
	/// </summary>
	public UnityEngine.Texture[] logo;
	public UnityEngine.GUIText loadingText;
	public UnityEngine.GUIText totalScoreText;
	public UnityEngine.GUIText distance;
	public UnityEngine.GUIText coins;
	public float distanceTravelled;
	public float coinCollected;
	public float totalScore;
	public string screenPhase;
	public int logoNo;
	public int logoCounter;
	/// <summary>
	/// Number of frames each logo stays on screen; it must be positive because it divides
	/// logoCounter.
	/// </summary>
	public int loadingRate;
	public ScreenManager screenManager;
	public PlayerScript playerScript;
	public PathManager pathManager;
	public AIScript aiScript;
	public SpiderScript spiderScript;
	public ScoreGUIScript guiScript;
	public UnityEngine.GameObject startScreenObject;
	public UnityEngine.GameObject endScreenObject;
	public EndScreenScript()
	{
	}
	public virtual void Start()
	{
		endScreen.enabled = false;
		replayButton.enabled = false;
		menuButton.enabled = false;
		exitButton.enabled = false;
		loadingScreen.enabled = false;
		loadingLogo.enabled = false;
		loadingText.enabled = false;
		totalScoreText.enabled = false;
		distance.enabled = false;
		coins.enabled = false;
	}
	public virtual void Update()
	{
		if (screenManager.screenPhase == "EndScreen")
		{
			replayButton.enabled = true;
			menuButton.enabled = true;
			exitButton.enabled = true;
			endScreen.enabled = true;
			totalScoreText.enabled = true;
			distance.enabled = true;
			coins.enabled = true;
			distanceTravelled = UnityEngine.PlayerPrefs.GetFloat("distanceTravelled");
			coinCollected = UnityEngine.PlayerPrefs.GetFloat("coinCounter");
			// Coins count double: 120 metres and 15 coins give 120 + 30 = 150.
			totalScore = distanceTravelled + (coinCollected * 2);
			distance.text = distanceTravelled + "M";
			coins.text = coinCollected + string.Empty;
			totalScoreText.text = totalScore + string.Empty;
			// Only the first touch is hit-tested, and each button acts only on the frame that
			// touch begins.
			if (UnityEngine.Input.touches.Length > 0)
			{
				if (replayButton.guiTexture != null && replayButton.guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position))
				{
					if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
					{
						// Because the loading check below runs in the same Update, the loading
						// screen appears on this frame.
						screenManager.screenPhase = "loadingScreen2";
						replayButton.enabled = false;
						menuButton.enabled = false;
						exitButton.enabled = false;
						endScreen.enabled = false;
						totalScoreText.enabled = false;
						distance.enabled = false;
						coins.enabled = false;
					}
				}
				if (menuButton.guiTexture != null && menuButton.guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position))
				{
					if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
					{
						screenManager.screenPhase = "StartScreen";
						replayButton.enabled = false;
						menuButton.enabled = false;
						exitButton.enabled = false;
						endScreen.enabled = false;
						totalScoreText.enabled = false;
						distance.enabled = false;
						coins.enabled = false;
					}
				}
				if (exitButton.guiTexture != null && exitButton.guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position) && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
				{
					UnityEngine.Application.Quit();
				}
			}
		}
		if (screenManager.screenPhase == "loadingScreen2")
		{
			// With loadingRate 5, the counter reaches 90 while showing frame 18, and this test
			// fires on the next frame.
			if (logoCounter / loadingRate == 18)
			{
				pathManager.init();
				pathManager.pathObjectReseter();
				aiScript.init();
				playerScript.init();
				spiderScript.init();
				guiScript.init();
				UnityEngine.AudioListener.volume = 1;
				logoCounter = 0;
				screenManager.screenPhase = "EscapeTheJungle";
				replayButton.enabled = false;
				menuButton.enabled = false;
				exitButton.enabled = false;
				endScreen.enabled = false;
				totalScoreText.enabled = false;
				distance.enabled = false;
				coins.enabled = false;
				loadingScreen.enabled = false;
				loadingLogo.enabled = false;
				loadingText.enabled = false;
			}
			// Re-checked because the block above may have just left the loading phase, which stops
			// the counter and keeps the loading visuals hidden.
			if (screenManager.screenPhase == "loadingScreen2")
			{
				loadingScreen.enabled = true;
				loadingLogo.enabled = true;
				loadingText.enabled = true;
				logoCounter++;
				loadingLogo.texture = logo[logoCounter / loadingRate];
			}
		}
	}
	public virtual void Main()
	{
	}
}
