/*
 * Makes its object fall under its own gravity through a CharacterController while turning to face
 * the object named "Player", and plays its animation only while that player's PlayerScript is
 * unpaused.
 */
using System;

[Serializable]
public class GorillaScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 charMover;
	public float Ymover;
	public float gravity;
	public UnityEngine.GameObject playerObject;
	public PlayerScript playerScript;
	public UnityEngine.CharacterController charController;
	public UnityEngine.Animation gorillaAnimation;
	public GorillaScript()
	{
	}
	public virtual void Start()
	{
		// Start needs a scene object named "Player" that carries PlayerScript, because Update
		// reads its pauseFlag every frame.
		playerObject = UnityEngine.GameObject.Find("Player");
		playerScript = (PlayerScript)playerObject.GetComponent("PlayerScript");
		charController = (UnityEngine.CharacterController)this.GetComponent(typeof(UnityEngine.CharacterController));
		gorillaAnimation = (UnityEngine.Animation)this.gameObject.GetComponentInChildren(typeof(UnityEngine.Animation));
	}
	public virtual void Update()
	{
		if (!playerScript.pauseFlag)
		{
			gorillaAnimation.Play();
			// Ymover is a downward speed that grows on every unpaused frame and is never reset
			// here, so the fall keeps accelerating.
			Ymover -= gravity * UnityEngine.Time.deltaTime;
			charMover = new UnityEngine.Vector3(0, Ymover, 0);
			charController.Move(charMover * UnityEngine.Time.deltaTime);
			this.transform.LookAt(playerObject.transform);
		}
		if (playerScript.pauseFlag)
		{
			gorillaAnimation.Stop();
		}
	}
	public virtual void Main()
	{
	}
}
