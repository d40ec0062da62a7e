// Stand-in for Unity's Camera (UnityEngine): Camera.main and a plain perspective ScreenPointToRay; nothing is rendered.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Vertical field of view in degrees.
		public float fieldOfView { get; set; } = 60f;

		// The first enabled camera tagged "MainCamera" on an active object, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
				{
					if (!c.enabled)
						continue;
					if (c.CompareTag("MainCamera"))
						return c;
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		// A ray from the camera's position through the screen point (pixels, origin bottom left).
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float w = Screen.width, h = Screen.height;
			float tanHalf = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = pos.x / w * 2f - 1f;
			float ny = pos.y / h * 2f - 1f;
			Vector3 local = new Vector3(nx * tanHalf * (w / h), ny * tanHalf, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
