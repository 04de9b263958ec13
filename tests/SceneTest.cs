using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene at time zero, with no score.
/// </summary>
public abstract class SceneTest
{
    protected GameObject Truck;
    protected GameObject Player;
    protected GameObject MainCamera;
    protected GameObject Canvas;

    protected SceneTest()
    {
        PlayerLoop.Reset();
        ScoreManager.Score = 0;
    }

    protected static GameObject Make(string name, string tag = null, GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        return made;
    }

    /// <summary>
    /// The objects that the scripts look up: the truck, the Player on it, the main camera with its
    /// canvas (child 0, whose child 1 is hidden) and a child 1.
    /// </summary>
    protected void Rig()
    {
        Truck = Make("FireTruckBody", "FireTruckBody");
        Truck.AddComponent<BoxCollider>();
        Player = Make("Player", "Player", Truck);
        MainCamera = Make("Main Camera", "MainCamera", Player);
        MainCamera.AddComponent<Camera>();
        MainCamera.AddComponent<PlayerMovement>().enabled = false;
        Canvas = Make("Canvas", null, MainCamera);
        Canvas.AddComponent<CanvasGroup>();
        Make("Title", null, Canvas);
        Make("GameOver", null, Canvas).SetActive(false);
        Make("Dashboard", null, MainCamera);
    }

    /// <summary>
    /// A CarSpeed held at the given speed: its object stays asleep, so no ramp runs.
    /// </summary>
    protected static CarSpeed TruckSpeed(float speed)
    {
        GameObject holder = Make("CarSpeed");
        holder.SetActive(false);
        CarSpeed.Instance = holder.AddComponent<CarSpeed>();
        CarSpeed.Instance.CurrentSpeed = speed;
        return CarSpeed.Instance;
    }
}
