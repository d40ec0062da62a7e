// Stand-in for Unity's Animator, AnimatorStateInfo and legacy Animation (UnityEngine): parameters and clip names are kept for the host to print; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		HashSet<string> triggers = new HashSet<string>();

		// Every parameter set so far, by name (bool; a trigger is true while set).
		public IDictionary<string, object> Parameters
		{
			get { return parameters; }
		}

		// A clone must not share its original's parameters.
		void Awake()
		{
			parameters = new Dictionary<string, object>(parameters);
			triggers = new HashSet<string>(triggers);
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		// Reading a set trigger consumes it.
		public bool GetBool(string name)
		{
			if (!parameters.TryGetValue(name, out object value) || !(value is bool))
				return false;
			bool b = (bool)value;
			if (b && triggers.Contains(name))
				parameters[name] = false;
			return b;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			parameters[name] = true;
		}

		public void ResetTrigger(string name)
		{
			triggers.Add(name);
			parameters[name] = false;
		}

		// Clips are blank: every state has length 0.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}
	}

	public struct AnimatorStateInfo
	{
		public float length
		{
			get { return 0f; }
		}
	}

	public class Animation : Behaviour
	{
		// The clip last asked for, for the host to print.
		public string currentClip { get; private set; }

		public bool isPlaying
		{
			get { return currentClip != null; }
		}

		public void CrossFade(string animation)
		{
			currentClip = animation;
		}
	}
}
