// Stand-ins for the outside assets that cannot be had here: NGUI's widgets, the motion-blur
// components, the car-physics and AI-driver controllers, and LINQ helpers. They hold the state
// that the scripts set; none of them draws, drives or simulates.
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace LinqTools
{
    // Hands on to System.Linq.
    public static class Ordering
    {
        public static IOrderedEnumerable<T> OrderByDescending<T, K>(this IEnumerable<T> source, Func<T, K> key) { return Enumerable.OrderByDescending(source, key); }
        public static IOrderedEnumerable<T> ThenByDescending<T, K>(this IOrderedEnumerable<T> source, Func<T, K> key) { return Enumerable.ThenByDescending(source, key); }
        public static IOrderedEnumerable<T> ThenBy<T, K>(this IOrderedEnumerable<T> source, Func<T, K> key) { return Enumerable.ThenBy(source, key); }
        public static List<T> ToList<T>(this IEnumerable<T> source) { return Enumerable.ToList(source); }
    }
}
