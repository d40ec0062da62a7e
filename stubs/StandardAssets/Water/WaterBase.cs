// Stand-in for Standard Assets' WaterBase (UnityStandardAssets.Water): an empty component that GerstnerDisplace requires.
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public class WaterBase : MonoBehaviour
	{
	}
}
