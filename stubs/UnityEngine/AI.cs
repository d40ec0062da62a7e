// Stand-in for Unity's NavMeshAgent (UnityEngine.AI): no navigation mesh; the agent walks its transform straight toward its destination.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget;

		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }

		// Before any destination is set this is the agent's own position.
		public Vector3 destination
		{
			get { return hasTarget ? target : transform.position; }
			set { target = value; hasTarget = true; }
		}

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		// Walks at speed units per second, facing its way (horizontally), until within stoppingDistance.
		void Update()
		{
			if (!hasTarget)
				return;
			Vector3 pos = transform.position;
			Vector3 toTarget = target - pos;
			float dist = toTarget.magnitude;
			if (dist <= stoppingDistance || dist <= 0f)
				return;
			float step = Mathf.Min(speed * Time.deltaTime, dist - stoppingDistance);
			if (step <= 0f)
				return;
			Vector3 dir = toTarget / dist;
			transform.position = pos + dir * step;
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (flat.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}
