/*
 * Marks a WaterBase object for displacement using only the behaviour inherited from Displace.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof (WaterBase))]
    public class GerstnerDisplace : Displace
    {

    }
}
