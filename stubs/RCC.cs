// Stand-in for the car-controller package (the RCC_ classes): only the members that the game's
// scripts call. It drives nothing; its fields hold what the scripts set.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl;
}

public class RCC_UIController : MonoBehaviour {
	public bool pressing;
}

public class RCC_Settings {
	public static RCC_Settings instance = new RCC_Settings ();
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
