// Stand-in for NGUI's EventDelegate: a callback, or a public method named on a target, that UI events run.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	// As wired in the inspector: a public method without arguments on the target, found by name when run.
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	// Runs the delegate; false when there was nothing to run (no callback, or the target is gone).
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName))
			return false;
		MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (method == null)
			throw new MissingMethodException(mTarget.GetType().Name, mMethodName);
		try
		{
			method.Invoke(mTarget, null);
		}
		catch (TargetInvocationException e) when (e.InnerException != null)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	// Runs each delegate in order. Indexing (not foreach) lets a delegate change the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		for (int i = 0; i < list.Count; i++)
		{
			EventDelegate del = list[i];
			if (del != null)
				del.Execute();
		}
	}
}
