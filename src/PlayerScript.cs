/*
 * Runs the player in a jungle endless-runner screen, as one state machine driven by flags that
 * Update reads each frame. loadAssets looks up the helper scripts on dirLight and creates the
 * audio sources, and init resets the transform, the camera and all tuning values; init stops those
 * sources, so loadAssets must run first. Before gameFlag is set, the player walks forward in a
 * cinematic, collisions feed spiderDropper, and cinematicRotateCamera then turns the player round
 * and starts the run. During the run, playerMovement reads swipes and tilt and calls player_slide
 * and rotatePlayer, while collisions update the ground level, re-enable turns and trim the shared
 * aiScript.totalObjcetArray. Once deathFlag is set, AnimateDeath takes over, saves the score and
 * switches screenPhase.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerScript : MonoBehaviour
{
	public float speed;
	public CharacterController charController;
	/// <summary>
	/// Velocity for this frame, built from Xmover and Zmover in local space, scaled by speed and
	/// then by Time.deltaTime before it goes to charController.Move.
	/// </summary>
	public Vector3 charMover;
	public float Xmover;
	/// <summary>
	/// Vertical speed carried from frame to frame: zeroed while grounded, set to jumpSpeed on a
	/// jump, and lowered by gravity * deltaTime every frame.
	/// </summary>
	public float Ymover;
	public float Zmover;
	public float jumpSpeed;
	public float gravity;
	public float camZlimit;
	public float camSpeed;
	public float camRotateCounter;
	/// <summary>
	/// Turn in progress: 1 is right, -1 is left, 0 is none; rotatePlayer sets it back to 0 once
	/// camRotateLimit degrees are done.
	/// </summary>
	public int camRotateDir;
	/// <summary>
	/// Set to 1 when a turn starts; only a hit on a non-corner path piece puts it back to 0, so
	/// each corner piece allows one turn.
	/// </summary>
	public int camRotateFlag;
	public bool slideDown_flag;
	public bool slideUp_flag;
	public float lowSlideLimit;
	public float upSlideLimit;
	public float slidePhaseTimeLimit;
	/// <summary>
	/// Counts frames, not seconds; the slide-down phase ends when it equals slidePhaseTimeLimit.
	/// </summary>
	public float slidePhaseTimeCounter;
	/// <summary>
	/// With camSpeed 10 a turn takes 9 frames (9 × 10 = 90); the checks use equality, so camSpeed
	/// has to divide this exactly.
	/// </summary>
	public float camRotateLimit = 90;
	public PathManager pathManagerScript;
	public GameObject dirLight;
	/// <summary>
	/// Name of the last path piece touched (the collider's parent if it has one), matched against
	/// the PathManager name lists.
	/// </summary>
	public string currentCollideObject = "";
	public AIScript aiScript;
	public GameObject cameraObject;
	/// <summary>
	/// Head-bob direction: 0 moves the camera down, 1 moves it up, each for cameraMovementLimit
	/// frames.
	/// </summary>
	public int cameraUpFlag;
	public int cameraDownFlag;
	public int cameraMovementLimit;
	public int cameraMovementCounter;
	/// <summary>
	/// 1 pauses the head bob, which player_slide does for the whole slide.
	/// </summary>
	public int cameraMovementFlag;
	public int heavyBreathingFlag;
	public AudioClip heavyBreathing;
	public AudioClip running;
	public AudioClip forestSound;
	public AudioSource heavyBreathingSource;
	public AudioSource runningSource;
	public AudioSource forestSoundSource;
	public AudioClip soundCoin;
	public AudioSource soundCoinSource;
	public AudioClip soundPowerUp;
	public AudioSource soundPowerUpSource;
	/// <summary>
	/// Number of pieces objectArrayManager keeps in totalObjcetArray behind the piece the player is
	/// on.
	/// </summary>
	public int backCulling;
	public GameObject powerShield;
	public bool invincibleFlag;
	public bool playCoinSounds;
	public bool playPowerSounds;
	/// <summary>
	/// Frames spent invincible; at powerUp_timerLimit (500 after init) the shield ends.
	/// </summary>
	public int powerUp_timer;
	public int powerUp_timerLimit;
	/// <summary>
	/// The last grounded positions, newest at index 0, each recorded 2.5 below the player's
	/// position.
	/// </summary>
	public Vector3[] wayPoints;
	public float trackTimer;
	public float trackGap;
	public GameObject hand;
	public GameObject spider;
	public float cinematicCamRotateCounter;
	public float cinematicCamRotateLimit = 180;
	/// <summary>
	/// Seconds since the spider landed; the intro turn starts when it reaches stunTimeLimit.
	/// </summary>
	public float stunTimeCounter;
	public float stunTimeLimit;
	public bool followFlag;
	/// <summary>
	/// Grows by 0.1 per fast frame and is kept to one decimal, so every multiple of 100 can be hit
	/// exactly.
	/// </summary>
	public float distanceTravelled;
	public GameObject spiderPath;
	public GameObject legSlide;
	public int coinCounter;
	/// <summary>
	/// World y of the parent of the piece last touched; falling 2.5 below it ends the run.
	/// </summary>
	public float currentGroundLevel;
	public GUITexture GUIMeterTexture;
	public GUITexture powerMeterTexture;
	public GUITexture spiderTexture;
	public GUITexture coinTexture;
	public GUIText scoreText;
	public GUIText coinText;
	public bool gameFlag;
	public bool startFlag;
	public bool deathFlag;
	public bool pauseFlag;
	public float slideCamXlimit;
	public float XangleCounter;
	public float slideCamZlimit;
	public float ZangleCounter;
	public float deathCounter;
	public float deathCounterLimit;
	public ScreenManager screenManager;
	public SpiderScript spiderScript;
	/// <summary>
	/// Swipe state for the first touch: start time, start position, and whether the gesture is
	/// still a swipe candidate.
	/// </summary>
	private float fingerStartTime  = 0.0f;
	private Vector2 fingerStartPos = Vector2.zero;
	private bool isSwipe = false;
	/// <summary>
	/// Minimum swipe length scales with screen width: 10 pixels at 960 wide, 20 at 1920.
	/// </summary>
	private float minSwipeDist  = 10.0f * (Screen.width / 960f);
	private float maxSwipeTime  = 0.9f;
	/// <summary>
	/// Does no setup; loadAssets and init have to run before Update uses the references they set.
	/// </summary>
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// Takes the PathManager, AIScript and ScreenManager from dirLight; each AddAudio call adds a
	/// new AudioSource, so a second call adds duplicates.
	/// </summary>
	public virtual void loadAssets()
	{
		pathManagerScript = (PathManager)dirLight.GetComponent(typeof(PathManager));
		aiScript = (AIScript)dirLight.GetComponent(typeof(AIScript));
		screenManager = (ScreenManager)dirLight.GetComponent(typeof(ScreenManager));
		charController = (CharacterController)GetComponent(typeof(CharacterController));
		heavyBreathingSource = AddAudio(heavyBreathing, true, true, 1.0f);
		runningSource = AddAudio(running, true, true, 1.0f);
		forestSoundSource = AddAudio(forestSound, true, true, 1.0f);
		soundCoinSource = AddAudio(soundCoin, false, false, 1.0f);
		soundPowerUpSource = AddAudio(soundPowerUp, false, false, 1.0f);
	}
	
	/// <summary>
	/// Puts the game back to its start state: camera parented to the player at eye height 2, player
	/// at (0, 2.5, 57) facing 180 degrees, and the run, slide, turn and death state cleared.
	/// </summary>
	public virtual void init()
	{
		Camera.main.transform.parent = gameObject.transform;
		Camera.main.transform.localPosition = new Vector3(0, 2, 0);
		Camera.main.transform.localRotation = Quaternion.Euler(0, 0, 0);
		legSlide.transform.localPosition = new Vector3(0, -3, 0);
		legSlide.transform.localRotation = Quaternion.Euler(0, 165, 0);
		transform.position = new Vector3(0, 2.5f, 57);
		transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		charController.height = 5;
		Xmover = 0;
		Ymover = 0;
		Zmover = 0;
		speed = 30;
		jumpSpeed = 11;
		gravity = 20;
		camZlimit = 25;
		camSpeed = 10;
		camRotateCounter = 0;
		camRotateDir = 0;
		slideDown_flag = false;
		slideUp_flag = false;
		lowSlideLimit = 1;
		upSlideLimit = 2.5f;
		slidePhaseTimeLimit = 20;
		slidePhaseTimeCounter = 0;
		currentCollideObject = "";
		cameraUpFlag = 0;
		cameraDownFlag = 0;
		cameraMovementLimit = 10;
		cameraMovementCounter = 0;
		cameraMovementFlag = 0;
		heavyBreathingFlag = 0;
		backCulling = 3;
		invincibleFlag = false;
		playCoinSounds = false;
		playPowerSounds = false;
		powerUp_timer = 0;
		powerUp_timerLimit = 500;
		trackTimer = 0;
		trackGap = 1;
		cinematicCamRotateCounter = 0;
		cinematicCamRotateLimit = 180;
		stunTimeCounter = 0;
		stunTimeLimit = 0.75f;
		followFlag = false;
		distanceTravelled = 0;
		coinCounter = 0;
		currentGroundLevel = 0;
		gameFlag = false;
		startFlag = false;
		deathFlag = false;
		pauseFlag = false;
		slideCamXlimit = 10;
		XangleCounter = 0;
		slideCamZlimit = 2;
		ZangleCounter = 0;
		deathCounter = 0;
		deathCounterLimit = 30;
		// Starts the intro phase, which Update checks before calling cinematicWalk.
		aiScript.introPlayerFlag = true;
		deathFlag = false;
		// Every waypoint starts at the spawn point, so any reader of the array sees a real
		// position before the first one is recorded.
		wayPoints = new Vector3[10];
		for (int i = 0; i < wayPoints.Length; i++)
		{
			wayPoints[i] = new Vector3(0, 2.5f, 57);
		}
		// invincibleFlag has just been set to false, so the shield is hidden here.
		if (!invincibleFlag)
			powerShield.SetActive(false);
		heavyBreathingSource.Stop();
		runningSource.Stop();
		forestSoundSource.Stop();
		spiderPath.SetActive(true);
		hand.SetActive(false);
	}
	
	/// <summary>
	/// Adds a new AudioSource component to this GameObject with the given clip, looping,
	/// play-on-awake and volume, and returns it so the caller can keep it.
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
	
	/// <summary>
	/// Runs only on the EscapeTheJungle screen; the looping ambient sounds are restarted here every
	/// frame they are not playing, the footsteps only until the run begins (then playerMovement does).
	/// </summary>
	public virtual void Update()
	{
		if (screenManager.screenPhase == "EscapeTheJungle")
		{
			if ( ! heavyBreathingSource.isPlaying )
				heavyBreathingSource.Play();
			if ( ! runningSource.isPlaying && ! gameFlag )
				runningSource.Play();
			if ( ! forestSoundSource.isPlaying )
				forestSoundSource.Play();
			// Intro phase: the player walks while aiScript.introPlayerFlag and startCinematicsFlag
			// are both set; once introPlayerFlag is cleared (spiderDropper does this), the stun
			// delay runs and then the turn-around.
			if ( ! gameFlag && ! pauseFlag )
			{
				if ( aiScript.introPlayerFlag && aiScript.startCinematicsFlag )
					cinematicWalk();
				if ( ! aiScript.introPlayerFlag )
				{
					stunTimeCounter += Time.deltaTime;
					if ( stunTimeCounter >= stunTimeLimit )
						cinematicRotateCamera();
				}
			}
			// A running frame turns the HUD on and sets the listener volume back to 1, which
			// undoes the mute applied while paused.
			if ( gameFlag && ! deathFlag && ! pauseFlag )
			{
				hand.animation.Play();
				GUIMeterTexture.enabled = true;
				powerMeterTexture.enabled = true;
				spiderTexture.enabled = true;
				coinTexture.enabled = true;
				scoreText.enabled = true;
				coinText.enabled = true;
				AudioListener.volume = 1;
				playerMovement();
				locationTracker();
				playerPowerShield();
				// Each request flag is cleared as it is handled, so setting it once plays the clip
				// once.
				if ( playPowerSounds )
				{
					playPowerSounds = false;
					soundPowerUpSource.Play();
				}
				if ( playCoinSounds )
				{
					playCoinSounds = false;
					soundCoinSource.Play();
				}
				if ( Input.GetKeyDown(KeyCode.Escape) )
					pauseFlag = true;
			}
			// While paused, the animations stop and all audio is muted through
			// AudioListener.volume.
			if ( pauseFlag )
			{
				hand.animation.Stop();
				legSlide.animation.Stop();
				AudioListener.volume = 0;
			}
			if ( deathFlag )
			{
				GUIMeterTexture.enabled = false;
				powerMeterTexture.enabled = false;
				spiderTexture.enabled = false;
				coinTexture.enabled = false;
				scoreText.enabled = false;
				coinText.enabled = false;
				AnimateDeath();
			}
		}
	}
	
	/// <summary>
	/// Walks the player forward at speed 10 under gravity with a head bob, with no input, during
	/// the intro.
	/// </summary>
	public virtual void cinematicWalk()
	{
		Zmover = 1;
		if ( charController.isGrounded )
		{
			if ( cameraMovementFlag == 0 )
			{
				// The down and up branches run one after the other in the same frame. For example,
				// on the 10th down step the counter reaches 10, cameraUpFlag becomes 1, and the up
				// branch takes its first +0.05 step in that same frame.
				if ( cameraUpFlag == 0 )
				{
					cameraMovementCounter++;
					var camPosition = cameraObject.transform.position;
					camPosition.y = cameraObject.transform.position.y - 0.05f;
					cameraObject.transform.position = camPosition;
					if ( cameraMovementCounter == cameraMovementLimit )
					{
						cameraMovementCounter = 0;
						cameraUpFlag = 1;
					}
				}
				if ( cameraUpFlag == 1 )
				{
					cameraMovementCounter++;
					var camPosition2 = cameraObject.transform.position;
					camPosition2.y = cameraObject.transform.position.y + 0.05f;
					cameraObject.transform.position = camPosition2;
					if ( cameraMovementCounter == cameraMovementLimit )
					{
						cameraMovementCounter = 0;
						cameraUpFlag = 0;
					}
				}
			}
			Ymover = 0;
			speed = 10;
		}
		charMover = transform.TransformDirection(new Vector3(0, 0, Zmover));
		charMover *= speed;
		// Ymover was zeroed while grounded, so this leaves a small downward push each frame, which
		// keeps the controller pressed against the ground.
		Ymover -= gravity * Time.deltaTime;
		charMover.y = Ymover;
		charController.Move(charMover * Time.deltaTime);
	}
	
	/// <summary>
	/// Handles one running frame: grounded input (swipes for turns, jumps and slides), then tilt
	/// steering, movement, the distance and speed increase, and the fall check.
	/// </summary>
	public virtual void playerMovement()
	{
		Zmover = 1;
		if ( charController.isGrounded )
		{
			// Footsteps restart on landing or after a slide, because jumping and sliding stop
			// them.
			if ( ! runningSource.isPlaying && ! slideDown_flag && ! slideUp_flag )
				runningSource.Play();
			if ( cameraMovementFlag == 0 )
			{
				if ( cameraUpFlag == 0 )
				{
					cameraMovementCounter++;
					var camPosition = cameraObject.transform.position;
					camPosition.y = cameraObject.transform.position.y - 0.05f;
					cameraObject.transform.position = camPosition;
					if ( cameraMovementCounter == cameraMovementLimit )
					{
						cameraMovementCounter = 0;
						cameraUpFlag = 1;
					}
				}
				if ( cameraUpFlag == 1 )
				{
					cameraMovementCounter++;
					var camPosition2 = cameraObject.transform.position;
					camPosition2.y = cameraObject.transform.position.y + 0.05f;
					cameraObject.transform.position = camPosition2;
					if ( cameraMovementCounter == cameraMovementLimit )
					{
						cameraMovementCounter = 0;
						cameraUpFlag = 0;
					}
				}
			}
			Ymover = 0;
			// Resets running speed to 25 plus 1 for each 100 travelled every grounded frame, which
			// undoes the 20 used while jumping or sliding.
			speed = 25 + (int)(distanceTravelled / 100);
		   // Only the first touch is read. A gesture is started on Began, dropped on Canceled, and
		   // judged on Ended.
		   if (Input.touchCount > 0)
			{
			   var touchPhase = Input.touches[0].phase ;
			   
			   if(touchPhase == TouchPhase.Began)
			   {
			       isSwipe = true;
			       fingerStartTime = Time.time;
			       fingerStartPos = Input.touches[0].position;
			   } else if (touchPhase == TouchPhase.Canceled)
			   {
			       isSwipe = false;
			   } else if (touchPhase == TouchPhase.Ended)
			   {
			       var gestureTime = Time.time - fingerStartTime;
			       var gestureDist = (Input.touches[0].position - fingerStartPos).magnitude;
			       
			       // A swipe must last under maxSwipeTime and be longer than minSwipeDist. The
			       // larger axis decides its kind, so a movement of (30, -12) is a right swipe,
			       // not a down swipe.
			       if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist){
			           var direction = Input.touches[0].position - fingerStartPos;
			           var swipeType = Vector2.zero;

			           
			           if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)){
			               swipeType.x = direction.x > 0 ? 1 : -1;     
			           }else
			          {
			               swipeType.y = direction.y > 0 ? 1 : -1;
			               }
			
			           if(swipeType.x != 0 || swipeType.y != 0)
			            {
			                // A right turn is refused during a left turn, and it is accepted only
			                // while the player stands on a right path piece and camRotateFlag is
			                // 0; left turns mirror this.
			                if(swipeType.x > 0 && camRotateDir != -1)
			                 {
			                     for (var i = 0; i < pathManagerScript.rightPathObjectCount; i++)
			                    {
			                        if (currentCollideObject == pathManagerScript.rightPathObject[i].name && camRotateFlag == 0)
			                       {
			                       camRotateDir = 1;
			                       camRotateFlag = 1;
			                        }
			                     }
			                 }
			                 else if (swipeType.x < 0 && camRotateDir != 1)
			                 {
			                     for (var j = 0; j < pathManagerScript.leftPathObjectCount; j++)
			                     {
			                         if (currentCollideObject == pathManagerScript.leftPathObject[j].name && camRotateFlag == 0)
			                         {
			                             camRotateDir = -1;
			                             camRotateFlag = 1;
			                         }
			                     }
			                 }
			                 else if (swipeType.y > 0)
			                 {
			                     // A jump or slide is ignored while a slide is in progress. Either
			                     // one drops speed to 20 until the next grounded frame resets it.
			                     if (!slideDown_flag && !slideUp_flag)
			                     {
			                         runningSource.Stop();
			                         Ymover = jumpSpeed;
			                         speed = 20;
			                     }
			                 }
			                 else if (swipeType.y < 0)
			                 {
			                     if (!slideDown_flag && !slideUp_flag)
			                     {
			                         runningSource.Stop();
			                         slideDown_flag = true;
			                         legSlide.SetActive(true);
			                         speed = 20;
			                     }
			                 }
			            }
			       }

			       isSwipe = false;
			   }
			}
     player_slide();
     rotatePlayer();
    }
    // Tilt steering is applied on every frame, in the air as well, because it sits outside the
    // grounded block.
    Xmover = Input.acceleration.x;

    charMover = transform.TransformDirection(new Vector3(Xmover, 0, Zmover));
    charMover *= speed;
    Ymover -= gravity * Time.deltaTime;
    charMover.y = Ymover;
    charController.Move(charMover * Time.deltaTime);

    // Distance counts only while some horizontal velocity component is faster than 15 in either
    // direction, so a blocked or turning player does not score.
    if ((charController.velocity.z > 15) || (charController.velocity.x > 15) || (charController.velocity.z < -15) || (charController.velocity.x < -15))
    {
        distanceTravelled += 0.1f;
        // Rounding keeps distanceTravelled to one decimal. For example, 99.9 + 0.1 becomes exactly
        // 100.0, so the % 100 test fires and the player and spider each gain 1 speed.
        distanceTravelled = Mathf.Round(distanceTravelled * 10.0f) / 10.0f;

        if ((distanceTravelled % 100) == 0)
        {
            speed = speed + 1;
            spiderScript.speed = spiderScript.speed + 1;
        }
    }

    // Falling more than 2.5 below the last ground level counts as death.
    if ((gameObject.transform.position.y) + 2.5f < currentGroundLevel)
        deathFlag = true;
}

/// <summary>
/// Turns the player camSpeed degrees per frame around Y until camRotateCounter reaches
/// camRotateLimit. The counter always grows by a positive amount, even when the turn is to the
/// left.
/// </summary>
public virtual void rotatePlayer()
{
    if (camRotateDir == 1)
    {
        transform.Rotate(0, (camSpeed * camRotateDir), 0);
        camRotateCounter += camSpeed;
        if (camRotateCounter == camRotateLimit)
        {
            camRotateDir = 0;
            camRotateCounter = 0;
        }
    }
    if (camRotateDir == -1)
    {
        transform.Rotate(0, (camSpeed * camRotateDir), 0);
        camRotateCounter += camSpeed;
        if (camRotateCounter == camRotateLimit)
        {
            camRotateDir = 0;
            camRotateCounter = 0;
        }
    }
}

/// <summary>
/// Turns the player 10 degrees per frame; after 18 frames (180 degrees) it starts the run by
/// setting gameFlag, which also stops Update from calling this again.
/// </summary>
public virtual void cinematicRotateCamera()
{
    transform.Rotate(0, camSpeed, 0);
    cinematicCamRotateCounter += camSpeed;
    if (cinematicCamRotateCounter == cinematicCamRotateLimit)
    {
        cinematicCamRotateCounter = 0;
        gameFlag = true;
        spiderPath.SetActive(false);
        hand.SetActive(true);
    }
}

/// <summary>
/// Slides in two phases. Going down, the controller shrinks 0.3 per frame while half its height is
/// above lowSlideLimit, which takes about 10 frames from 5 to 2. After slidePhaseTimeLimit frames
/// (20) it grows back.
/// </summary>
public virtual void player_slide()
{
    if (slideDown_flag)
    {
        cameraMovementFlag = 1;
        legSlide.SetActive(true);
        slidePhaseTimeCounter += 1;
        if ((charController.height / 2) > lowSlideLimit)
        {
            hand.SetActive(false);
            charController.height = charController.height - 0.3f;
            // Moving down as the controller shrinks keeps its feet on the ground instead of
            // leaving it floating.
            charController.Move(new Vector3(0, -0.3f, 0));
            if (Camera.main.transform.localRotation.x < slideCamXlimit)
                XangleCounter += 2;
            if (Camera.main.transform.localRotation.z < slideCamZlimit)
                ZangleCounter += 3;
            // The tilt counters grow by 2 (X) and 3 (Z) degrees per shrinking frame and are
            // rebuilt into the camera rotation, with its y part cleared.
            Camera.main.transform.localRotation = Quaternion.Euler(XangleCounter, 0, ZangleCounter);
            var camRotation = Camera.main.transform.localRotation;
            camRotation.y = 0;
            Camera.main.transform.localRotation = camRotation;
            var legPosition = legSlide.transform.localPosition;
            // The leg model rises 0.15 per shrink step, and the rise phase lowers it by the same
            // amount.
            legPosition.y = legSlide.transform.localPosition.y + 0.15f;
            legSlide.transform.localPosition = legPosition;
        }
        if (slidePhaseTimeCounter == slidePhaseTimeLimit)
        {
            slideDown_flag = false;
            slideUp_flag = true;
            slidePhaseTimeCounter = 0;
        }
    }
    // Standing back up waits while something is touching the top of the controller, so the player
    // stays low under an obstacle.
    if (slideUp_flag && (charController.collisionFlags & CollisionFlags.Above) == 0)
    {
        legSlide.SetActive(false);
        if ((charController.height / 2) < upSlideLimit)
        {
            charController.height = charController.height + 0.3f;
            if (Camera.main.transform.localRotation.x > 0)
                XangleCounter -= 2;
            if (Camera.main.transform.localRotation.z > 0)
                ZangleCounter -= 3;
            Camera.main.transform.localRotation = Quaternion.Euler(XangleCounter, 0, ZangleCounter);
            var camRotation = Camera.main.transform.localRotation;
            camRotation.y = 0;
            Camera.main.transform.localRotation = camRotation;
            var legPosition = legSlide.transform.localPosition;
            legPosition.y = legSlide.transform.localPosition.y - 0.15f;
            legSlide.transform.localPosition = legPosition;
        }
        // Once half the height is within 0.02 of upSlideLimit, everything is snapped back: height
        // 5, camera tilt zero, head bob and hand back.
        if ((upSlideLimit - charController.height / 2) < 0.02f)
        {
            Camera.main.transform.localRotation = Quaternion.Euler(0, 0, 0);
            XangleCounter = 0;
            ZangleCounter = 0;
            charController.height = 5;
            slideUp_flag = false;
            cameraMovementFlag = 0;
            hand.SetActive(true);
        }
    }
}

/// <summary>
/// Ends invincibility after powerUp_timerLimit frames and shows the shield only while it lasts; the
/// timer counts frames, not seconds.
/// </summary>
public virtual void playerPowerShield()
{
    if (powerUp_timer >= powerUp_timerLimit)
    {
        invincibleFlag = false;
        powerUp_timer = 0;
    }
    if ( ! invincibleFlag )
        powerShield.SetActive(false);
    if ( invincibleFlag )
    {
        powerUp_timer++;
        powerShield.SetActive(true);
    }
}

    /// <summary>
    /// Ignored while paused. Before the run, hits only drive spiderDropper; during the run, they
    /// update the ground level, check for death and rotation, and trim the piece list.
    /// </summary>
    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (! pauseFlag)
        {
            if (hit.collider.gameObject.transform.parent != null)
                currentCollideObject = hit.collider.gameObject.transform.parent.gameObject.name;
            else
                currentCollideObject = hit.collider.gameObject.name;
            
            if (gameFlag == false)
                spiderDropper(currentCollideObject);
            
            if (gameFlag)
            {
                // The ground level is read from the parent of the collider, which puts the death
                // threshold at the level of the path piece.
                currentGroundLevel = hit.collider.gameObject.transform.parent.gameObject.transform.position.y;

                if (hit.collider.gameObject.name == "Gorilla_HowlColl" && !invincibleFlag)
                    deathFlag = true;

                // Touching the third straight piece sets followFlag.
                if (currentCollideObject == pathManagerScript.straightPathObject[2].name && gameFlag)
                    followFlag = true;

                gorillaDropper(currentCollideObject);
                
                // Right and left corner pieces do not reset camRotateFlag; each other kind of
                // piece does, so a new turn is possible only after a non-corner piece.
                for (int i = 0; i < pathManagerScript.rightPathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.rightPathObject[i].name)
                        objectArrayManager(currentCollideObject);
                }
                for (int j = 0; j < pathManagerScript.leftPathObjectCount; j++)
                {
                    if (currentCollideObject == pathManagerScript.leftPathObject[j].name)
                        objectArrayManager(currentCollideObject);
                }
                for (int i = 0; i < pathManagerScript.straightPathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.straightPathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.brokenTreePathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.brokenTreePathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.brokenPathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.brokenPathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.straightTreePathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.straightTreePathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.stonePathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.stonePathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.rightGorillaPathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.rightGorillaPathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.leftGorillaPathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.leftGorillaPathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
                for (int i = 0; i < pathManagerScript.riverPathObjectCount; i++)
                {
                    if (currentCollideObject == pathManagerScript.riverPathObject[i].name)
                    {
                        objectArrayManager(currentCollideObject);
                        camRotateFlag = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the current piece in totalObjcetArray and looks at the entry after it. If that entry
    /// is a gorilla piece, its "Gorilla_Howl" child is turned on, so the gorilla appears one piece
    /// ahead. The loop stops one short of the end, so i + 1 stays in range.
    /// </summary>
    public virtual void gorillaDropper(string currentObject)
    {
        for (var i = 0; i < aiScript.totalObjcetArray.Length - 1; i++)
        {
            if (currentObject == aiScript.totalObjcetArray[i])
            {
                for (var j = 0; j < pathManagerScript.rightGorillaPathObjectCount; j++)
                {
                    if (pathManagerScript.rightGorillaPathObject[j].name == aiScript.totalObjcetArray[i + 1])
                    {
                        foreach (Transform child in pathManagerScript.rightGorillaPathObject[j].transform)
                        {
                            if (child.name == "Gorilla_Howl")
                                child.gameObject.SetActive(true);
                        }
                    }
                }
                for (var k = 0; k < pathManagerScript.leftGorillaPathObjectCount; k++)
                {
                    if (pathManagerScript.leftGorillaPathObject[k].name == aiScript.totalObjcetArray[i + 1])
                    {
                        foreach (Transform child in pathManagerScript.leftGorillaPathObject[k].transform)
                        {
                            if (child.name == "Gorilla_Howl")
                                child.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns the spider on when the first straight piece is touched, lowers it 2 units on each
    /// later hit while its world y is not 0, and clears introPlayerFlag once y equals 0.
    /// </summary>
    public virtual void spiderDropper(string currentObject)
    {
        if ((currentObject == pathManagerScript.straightPathObject[0].name) && (! spider.activeSelf))
            spider.SetActive(true);
        if ((spider.transform.position.y != 0) && (spider.activeSelf))
            spider.transform.Translate(0, -2f, 0);
        if ((spider.transform.position.y == 0) && (spider.activeSelf))
            aiScript.introPlayerFlag = false;
    }

    /// <summary>
    /// Moves the piece list forward so that checkObject ends up at index backCulling. The first
    /// loop only accepts a match at index backCulling or later.
    /// </summary>
    public virtual void objectArrayManager(string checkObject)
    {
        int tempFlag = 0 ;
        for (int i = backCulling; i < aiScript.totalObjcetArray.Length; i++)
        {
            if (checkObject == aiScript.totalObjcetArray[i] && tempFlag == 0)
                tempFlag = 1;
        }
        // For each entry before the match, the entry backCulling places earlier is found by name
        // and turned off. For example, with backCulling 3 and a match at 5, the pieces at old
        // indices 0 and 1 are hidden.
        for (int i = backCulling; i <= aiScript.totalObjcetArray.Length; i++)
        {
            if (tempFlag == 1)
            {
                if (checkObject != aiScript.totalObjcetArray[i] && i < aiScript.totalObjcetArray.Length)
                    GameObject.Find(aiScript.totalObjcetArray[i - backCulling]).SetActive(false);
                if (checkObject == aiScript.totalObjcetArray[i])
                {
                    // Shifts the list left by i - backCulling and fills the freed tail with "".
                    // For a 10-entry list with a match at 5, entry[j] becomes entry[j + 2] and the
                    // last two become "".
                    for (int j = 0; j < aiScript.totalObjcetArray.Length; j++)
                    {
                        if (i + j - backCulling < aiScript.totalObjcetArray.Length)
                            aiScript.totalObjcetArray[j] = aiScript.totalObjcetArray[i + j - backCulling];
                        else if (i + j - backCulling >= aiScript.totalObjcetArray.Length)
                            aiScript.totalObjcetArray[j] = "";
                    }
                    // totalObjectCounter becomes the index after the last non-empty entry that is
                    // followed by "". In the example, that is 8.
                    for (int j = 0; j < aiScript.totalObjcetArray.Length; j++)
                    {
                        if (aiScript.totalObjcetArray[j] != "" && j != aiScript.totalObjcetArray.Length - 1 && aiScript.totalObjcetArray[j + 1] == "")
                            aiScript.totalObjectCounter = j + 1;
                    }
                    break;
                }
            }
        }
    }

/// <summary>
/// Tilts the camera down 5 degrees per frame after detaching it, until within half a step of 270,
/// and after deathCounterLimit (30) frames saves the score and switches to the end screen.
/// </summary>
public virtual void AnimateDeath()
{
    deathCounter += 1;
    hand.animation.Stop();
    // The camera is detached so the death tilt and drop happen where the player fell, not with the
    // player.
    Camera.main.transform.parent = null;
    if (Mathf.Abs(Camera.main.transform.eulerAngles.x - 270) > 2.5f)
    {
        Camera.main.transform.Rotate(new Vector3(-5, 0, 0));
        Camera.main.transform.Translate(new Vector3(0, -0.1f, 0));
    }
    if (deathCounter == deathCounterLimit)
    {
        deathCounter = 0;
        // The score is saved under fixed PlayerPrefs keys; coinCounter is stored as a float.
        PlayerPrefs.SetFloat("distanceTravelled", distanceTravelled);
        PlayerPrefs.SetFloat("coinCounter", coinCounter);
        screenManager.screenPhase = "EndScreen";
        AudioListener.volume = 0;
        heavyBreathingSource.Stop();
        runningSource.Stop();
        forestSoundSource.Stop();
    }
}

/// <summary>
/// While grounded and moving, records a waypoint at most once per trackGap seconds. Older points
/// shift toward the end, so the oldest drops off.
/// </summary>
public virtual void locationTracker()
{
    if (! pauseFlag)
    {
        trackTimer += Time.deltaTime;
        if (trackTimer >= trackGap && charController.isGrounded)
            if (Xmover != 0 || Zmover != 0)
            {
                for (int i = wayPoints.Length - 1; i > 0; i--)
                {
                    wayPoints[i] = wayPoints[i - 1];
                }
                wayPoints[0] = transform.position;
                // The recorded point is 2.5 below the player's position, the same 2.5 that init
                // uses for the player's height above the ground.
                wayPoints[0].y -= 2.5f;
                trackTimer = 0;
            }
    }
}
}
