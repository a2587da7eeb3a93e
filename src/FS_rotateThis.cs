using System;
using UnityEngine;

/*

WHAT IT DOES
------------

Rotates this object (GameObject or Transform) by the specified speeds on the X, Y and Z.

USAGE
-----

Attach this C# script component to the GameObject or Transform which you want to rotate constantly.  Specify in the Inspector how fast you would like the object to rotate in the X, Y and Z dimensions, remembering that
you can use the inspector's local/global setting to decide whether to rotate in local space (object space - unaffected by parent's transform) or global space (world space - affected by parent's transform) Press Play and 
watch the object whirling like a propeller :)

EXAMPLE
-------

A good example is to build decolative tumbling rotating cubes.  Just attach this to the GameObject cube and set the Y to some value and the X and Z to zero degrees per second.  If you have several cubes attached to 
a parent GameObject, each cube will not only rotate but will also revolve around the parent GameObject.  Quickly create this example using these steps:

1.  Create an empty GameObject.  Reset it's transform with Component->Reset-
2.  Create some cubes and make them child Objects of the empty GameObject, then position them some distance apart so they appear over the water.
3.  Attach this component to each cube and check that local is true.
4.  Assign the X, Y and Z speeds in the Inspector.
5.  Play the game and check you will see them tumbling and rotating around the parent.

*/
/*<summary>Rotates the transform continuously about the X, Y and Z axes by the specified speeds.  You can specify whether you want to rotate in local space or global space by setting the local bool true/false in the inspector.</summary>*/
[Serializable]
public class FS_rotateThis : MonoBehaviour
	{
		/*<summary>The speed in degrees per second which to rotate about the X axis.</summary>*/

		public float rotationSpeedX;

		/*<summary>The speed in degrees per second which to rotate about the Y axis.</summary>*/

		public float rotationSpeedY;

		/*<summary>The speed in degrees per second which to rotate about the Z axis.</summary>*/

		public float rotationSpeedZ;

		/*<summary>Whether to rotate in local or global space (affected by parent's transform)</summary>*/

		public bool local;

		/// <summary>
		/// Built from the speeds at construction only, before Inspector values are applied; Update
		/// reads the speed fields directly instead.
		/// </summary>
		private Vector3 rotationVector;

		public FS_rotateThis()
		{
			// Defaults to a quarter turn per second around X, in local space.
			rotationSpeedX = 90;
			local = true;
			rotationVector = new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ);
		}

		public virtual void Update()
		{
			if(local)
			{
				// Multiplying by Time.deltaTime makes the speeds degrees per second; for example,
				// 90 at 60 fps rotates 1.5 degrees each frame.
				transform.Rotate((new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ)) * Time.deltaTime);
			}
			// The two branches are mutually exclusive, so exactly one rotation is applied per
			// frame.
			if(!local)
			{
				// Space.World rotates about the world axes, so the parent's orientation does not
				// affect the axes used.
				transform.Rotate((new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ)) * Time.deltaTime,Space.World);
			}
		}
	}
