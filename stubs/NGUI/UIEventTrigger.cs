// Stand-in for NGUI's UIEventTrigger: holds the onClick delegates; the host calls Click() for a click.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void Click()
	{
		EventDelegate.Execute(onClick);
	}
}
