using UnityEngine;

/// <summary>
/// One energy pip; EnergyController counts the enabled ones.
/// </summary>
public class OneEnergeScript : MonoBehaviour
{
}
