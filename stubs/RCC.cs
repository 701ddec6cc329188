// Stand-in of the Realistic Car Controller asset: the settings and the fields the scripts set.
// Not rebuilt: no car physics, engine sound or AI driving; the host moves the cars.
using UnityEngine;

public class RCC_Settings
{
	static RCC_Settings instance;
	public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float maxspeed = 220;
	public float NoS = 100;
	public bool engineSoundMuted;

	public void MuteEngineSound()
	{
		engineSoundMuted = true;
	}
}

public class RCC_AICarController : MonoBehaviour
{
	public float maximumSpeed = 100;
}

public class RCC_DashboardInputs : MonoBehaviour
{
	public RCC_CarControllerV3 currentCarController;
}

public class RCC_MobileButtons : MonoBehaviour
{
	public RCC_CarControllerV3[] carControllers;
}
