/*
 * Teaches the player each move by drawing a hint texture while their current or upcoming path
 * segment is of a matching kind. OnGUI finds the collided object in the AI script's object list
 * and compares that entry and the next one against the names of the path manager's segment
 * objects. A match draws the hint and sets that move's seen flag. Update reads those flags, counts
 * frames per hint and retires the hint at the limit. Once all five hints are retired, tutorialFlag
 * turns false and no more hints are drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialScript : MonoBehaviour
	{
		public PlayerScript playerScript;

		public AIScript aiScript;

		public bool leftTurnFlag;

		public bool rightTurnFlag;

		public bool jumpFlag;

		public bool slideFlag;

		public bool tiltFlag;

		public Texture turnTexture;

		public Texture jumpTexture;

		public Texture slideTexture;

		public Texture tiltTexture;

		public Texture upArrow;

		public Texture downArrow;

		public Texture leftArrow;

		public Texture rightArrow;

		public Texture tiltSymbol;

		public bool tutorialFlag;

		public bool tiltTutorialFlag;

		public bool jumpTutorialFlag;

		public bool slideTutorialFlag;

		public bool swipeLeftTutorialFlag;

		public bool swipeRightTutorialFlag;

		public PathManager pathManagerScript;

		/// <summary>
		/// One counter shared by every hint, so two hints active in the same frame each add one to
		/// it.
		/// </summary>
		public float showTextureCounter;

		public float showTextureLimit;

		/// <summary>
		/// Every tutorial starts pending, while the seen flags stay false until OnGUI sets them.
		/// </summary>
		public TutorialScript()
		{
			tutorialFlag = true;
			tiltTutorialFlag = true;
			jumpTutorialFlag = true;
			slideTutorialFlag = true;
			swipeLeftTutorialFlag = true;
			swipeRightTutorialFlag = true;
		}

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
			// Counts Update frames, not seconds: with showTextureLimit 120 a shown hint is retired
			// 120 frames later, and a limit of zero or less retires it on the first frame.
			if(tiltFlag && tiltTutorialFlag)
			{
				showTextureCounter++;
				if(!(showTextureCounter < showTextureLimit))
				{
					showTextureCounter = 0;
					tiltTutorialFlag = false;
				}
			}
			if(slideFlag && slideTutorialFlag)
			{
				showTextureCounter++;
				if(!(showTextureCounter < showTextureLimit))
				{
					showTextureCounter = 0;
					slideTutorialFlag = false;
				}
			}
			if(jumpFlag && jumpTutorialFlag)
			{
				showTextureCounter++;
				if(!(showTextureCounter < showTextureLimit))
				{
					showTextureCounter = 0;
					jumpTutorialFlag = false;
				}
			}
			if(leftTurnFlag && swipeLeftTutorialFlag)
			{
				showTextureCounter++;
				if(!(showTextureCounter < showTextureLimit))
				{
					showTextureCounter = 0;
					swipeLeftTutorialFlag = false;
				}
			}
			if(rightTurnFlag && swipeRightTutorialFlag)
			{
				showTextureCounter++;
				if(!(showTextureCounter < showTextureLimit))
				{
					showTextureCounter = 0;
					swipeRightTutorialFlag = false;
				}
			}
			// Nothing here sets the tutorial flags back to true, so once all five are retired the
			// tutorial stays off.
			if(!tiltTutorialFlag && !slideTutorialFlag && !jumpTutorialFlag && !swipeLeftTutorialFlag && !swipeRightTutorialFlag)
			{
				tutorialFlag = false;
			}
		}

		public virtual void OnGUI()
		{
			// Hints are drawn only while a game is running and the player is neither dead nor
			// paused.
			if(tutorialFlag && playerScript.gameFlag && !playerScript.deathFlag && !playerScript.pauseFlag)
			{
				// Stops one short of the end so that index i + 1 is always in range.
				for(int i = 0; i < aiScript.totalObjcetArray.Length - 1; i++)
				{
					if(playerScript.currentCollideObject == aiScript.totalObjcetArray[i])
					{
						// Each path manager array used below must hold at least ten objects, or
						// indexing throws.
						for(int j = 0; j < 10; j++)
						{
							if(tiltTutorialFlag)
							{
								// Testing the next entry as well as the current one shows the hint
								// one segment before the player reaches it.
								if(pathManagerScript.rightGorillaPathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.leftGorillaPathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.straightTreePathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.brokenPathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.rightGorillaPathObject[j].name == aiScript.totalObjcetArray[i] || pathManagerScript.leftGorillaPathObject[j].name == aiScript.totalObjcetArray[i] || pathManagerScript.straightTreePathObject[j].name == aiScript.totalObjcetArray[i] || pathManagerScript.brokenPathObject[j].name == aiScript.totalObjcetArray[i])
								{
									// The hint is 200 pixels square with its bottom edge at the
									// screen's middle, and the symbol sits just below it. On a
									// 1920 by 1080 screen the hint starts at 860, 340 and the
									// symbol at 885, 540.
									GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), tiltTexture);
									GUI.DrawTexture(new Rect(Screen.width / 2 - 75, Screen.height / 2, 150, 150), tiltSymbol);
									tiltFlag = true;
								}
							}
							if(slideTutorialFlag)
							{
								if(pathManagerScript.brokenTreePathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.brokenTreePathObject[j].name == aiScript.totalObjcetArray[i])
								{
									GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), slideTexture);
									GUI.DrawTexture(new Rect(Screen.width / 2 - 75, Screen.height / 2, 150, 150), downArrow);
									slideFlag = true;
								}
							}
							if(jumpTutorialFlag)
							{
								if(pathManagerScript.stonePathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.riverPathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.stonePathObject[j].name == aiScript.totalObjcetArray[i] || pathManagerScript.riverPathObject[j].name == aiScript.totalObjcetArray[i])
								{
									GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), jumpTexture);
									GUI.DrawTexture(new Rect(Screen.width / 2 - 75, Screen.height / 2, 150, 150), upArrow);
									jumpFlag = true;
								}
							}
							if(swipeLeftTutorialFlag)
							{
								if(pathManagerScript.leftPathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.leftPathObject[j].name == aiScript.totalObjcetArray[i])
								{
									GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), turnTexture);
									GUI.DrawTexture(new Rect(Screen.width / 2 - 75, Screen.height / 2, 150, 150), leftArrow);
									leftTurnFlag = true;
								}
							}
							if(swipeRightTutorialFlag)
							{
								if(pathManagerScript.rightPathObject[j].name == aiScript.totalObjcetArray[i + 1] || pathManagerScript.rightPathObject[j].name == aiScript.totalObjcetArray[i])
								{
									GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 200), turnTexture);
									GUI.DrawTexture(new Rect(Screen.width / 2 - 75, Screen.height / 2, 150, 150), rightArrow);
									rightTurnFlag = true;
								}
							}
						}
					}
				}
			}
		}
	}
