using UnityEngine;

/// <summary>
/// Helpers over a transform's direct children.
/// </summary>
public static class potentScript
{
	public static Transform[] GetChildren(Transform parent)
	{
		Transform[] children = new Transform[parent.childCount];
		for (int i = 0; i < children.Length; i++)
			children[i] = parent.GetChild(i);
		return children;
	}

	/// <summary>
	/// The direct children with exactly this name, in order.
	/// </summary>
	public static Transform[] GetChildren(Transform parent, string name)
	{
		return System.Array.FindAll(GetChildren(parent), child => child.name == name);
	}

	/// <summary>
	/// The element farthest from the object; null when the array is empty.
	/// </summary>
	public static Transform GetFarElement(Transform[] elements, GameObject from)
	{
		Transform far = null;
		float farDistance = -1f;
		foreach (Transform element in elements)
		{
			float distance = Vector3.Distance(element.position, from.transform.position);
			if (distance > farDistance)
			{
				farDistance = distance;
				far = element;
			}
		}
		return far;
	}
}
