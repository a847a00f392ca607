// Stand-ins for the outside assets that cannot be had here: NGUI's widgets, the motion-blur
// components and the car-physics and AI-driver controllers. They hold the state that the scripts
// set; none of them draws, drives or simulates.
using UnityEngine;

public class UILabel : Behaviour
{
    public string text;
}

public class UISprite : Behaviour
{
    public float fillAmount;
}

public class UIButton : Behaviour
{
    public string normalSprite;
}

public class AmplifyMotionEffect : Behaviour { }

public class AmplifyMotionCamera : Behaviour { }

public class CarControllerV2 : Behaviour
{
    public bool driftMode;
    public bool mobileController;
    public bool useAccelerometerForSteer;
    public GameObject brakePedal;
    public bool engineSoundPaused;
    public void pauseEngineSound() { engineSoundPaused = true; }
    public void resumeEngineSound() { engineSoundPaused = false; }
}

public class SmartAICar2_3 : Behaviour
{
    public float EngineTorque;
}
