using System;
using UnityEngine;

/*<summary>SCROLL the UV (texture offset) for this object</summary>*/
[Serializable]
public class ScrollUVWater : MonoBehaviour
	{
		/*<summary>Horizontal scrolling speed</summary>*/

		public float scrollSpeed_X;

		/*<summary>Vertical scrolling speed</summary>*/
		public float scrollSpeed_Y;

		/// <summary>
		/// Both axes default to half a texture width per second, which scrolls diagonally.
		/// </summary>
		public ScrollUVWater()
		{
			scrollSpeed_X = 0.5f;
			scrollSpeed_Y = 0.5f;
		}

		public virtual void Update()
		{
			// Offset is computed from total elapsed time rather than accumulated, so it never
			// drifts, but the float grows without bound over very long sessions.
			float offsetX = Time.time * scrollSpeed_X;
			float offsetY = Time.time * scrollSpeed_Y;
			// Accessing renderer.material makes a per-object material instance, so the scroll does
			// not affect other objects sharing the material.
			renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
		}
	}
