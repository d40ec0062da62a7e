// Stand-in for velvoVia's vThirdPersonCamera: stays at a fixed offset above and behind its target and looks at it.
using UnityEngine;

namespace velvoVia
{
	public class vThirdPersonCamera : MonoBehaviour
	{
		public Transform target;
		// World-space offset from the target (2 up, 4 back).
		public Vector3 offset = new Vector3(0f, 2f, -4f);

		// Update, as LateUpdate is not dispatched by the engine here.
		void Update()
		{
			if (target == null)
				return;
			transform.position = target.position + offset;
			transform.LookAt(target);
		}
	}
}
