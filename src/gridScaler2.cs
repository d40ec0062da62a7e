using UnityEngine;


/// <summary>
/// Both settings are chosen in the Inspector, and Start checks only ScalerType.
/// </summary>
public class gridScaler2 : MonoBehaviour {
	public enum type { vertical, horizontal};
	public type arrangment;
	public enum scalerType {fitInWidget,changeWidgetForGrid};
	public scalerType ScalerType; 
	// Use this for initialization
	
	void Start () {
		if (ScalerType == scalerType.fitInWidget){
		}
		
	}
	
	
	
	// Update is called once per frame
	void Update () {

	}
}
