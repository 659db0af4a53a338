// Stand-in for the car physics package the game was built on (its CarControl, CameraControl,
// CarSettings, CarCameras, CarTelemetry and CarDamage scripts). No vehicle physics and no cameras:
// each holds what the game gives it, the camera calls change a view index or the map flag, and
// DoBounce gives the car an upward velocity change.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float steerInput, motorInput, brakeInput, handbrakeInput;
    public int gearInput;
}

public class CameraControl : MonoBehaviour
{
    public bool showMirrors, enableImageEffects, showMap;
    public Transform Target, Target2;
    public int view;

    public void Next()
    {
        view++;
    }

    public void SwitchTo(int index)
    {
        view = index;
    }

    public void ToggleMap()
    {
        showMap = !showMap;
    }
}

public class CarSettings : MonoBehaviour
{
    public bool abs, tc, esp, externalInput;
    public int tractionAxle, stabilizerMode;
}

public class CarCameras : MonoBehaviour
{
    public bool showFixedCams;
    public Transform CameraLookAtPoint;
    public int view;

    public void Next()
    {
        view++;
    }
}

public class CarTelemetry : MonoBehaviour
{
    public bool Enabled, Curves;
    public CarControl Target;
}

public class CarDamage : MonoBehaviour
{
    public void DoBounce()
    {
        rigidbody.AddForce(new Vector3(0, 5, 0), ForceMode.VelocityChange);
    }
}
