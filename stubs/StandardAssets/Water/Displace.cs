// Stand-in for Standard Assets' Water Displace (UnityStandardAssets.Water): an empty component, GerstnerDisplace's base.
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public class Displace : MonoBehaviour
	{
	}
}
