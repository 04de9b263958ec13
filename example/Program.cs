// The start: does the Unity host's part for the game's scripts. It builds the MainScreen objects
// that the scripts look up, runs the engine stand-in's loop, delivers the triggers and collisions
// that the truck meets, as Unity's physics would, and prints what the scripts make of it.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
    static void Main()
    {
        // Each SetParent appends, so the call order fixes child indices: under the camera, Canvas
        // is 0 and Dashboard 1; under the Canvas, Title is 0 and GameOver 1.
        GameObject truck = Make("FireTruckBody", "FireTruckBody", null, true);
        truck.transform.localPosition = new Vector3(-1.5f, 0, 0);
        BoxCollider truckCollider = truck.AddComponent<BoxCollider>();
        GameObject player = Make("Player", "Player", truck.transform, true);
        GameObject camera = Make("Main Camera", "MainCamera", player.transform, true);
        camera.AddComponent<Camera>();
        // Awake still runs, since Wake ignores enabled, but Live skips disabled scripts, so no
        // Start or Update reaches this one while it stays disabled.
        camera.AddComponent<PlayerMovement>().enabled = false;
        GameObject canvas = Make("Canvas", null, camera.transform, true);
        canvas.AddComponent<CanvasGroup>();
        Make("Title", null, canvas.transform, true);
        Make("GameOver", null, canvas.transform, false);
        Make("Dashboard", null, camera.transform, true);

        // A prefab stays outside the scene: its components never wake and tag searches never find
        // it; only the copies Instantiate makes join the scene.
        GameObject car = GameObject.Prefab("Car");
        car.tag = "Car";
        car.AddComponent<BoxCollider>();
        car.AddComponent<EnemyCar>().G = new AudioClip { name = "Crash" };
        GameObject coin = GameObject.Prefab("Coin");
        coin.tag = "Coin";
        coin.AddComponent<ScoreManager>();
        GameObject kit = GameObject.Prefab("TownKit");
        kit.tag = "TownKit";
        // Instantiate remaps fields that point into the copied object, so each copy's TownKit
        // refers to that copy; the Cars and Coin arrays are not Objects and keep pointing at the
        // prefabs.
        Road(kit, kit, car, coin);
        // AddComponent wakes the script at once, so Awake runs before Cars is set; Start waits for
        // the first Step, by which time the field is in place.
        Make("CarsGenerator", null, null, true).AddComponent<CarsGenerator>().Cars = new[] { car };

        // The Playables wake when Play is chosen.
        GameObject speed = Make("CarSpeed", null, null, false);
        // On an inactive object AddComponent skips Wake, so Awake waits until the object is
        // activated.
        speed.AddComponent<CarSpeed>();
        GameObject town = Make("TownKit", "TownKit", null, false);
        Road(town, kit, car, coin);
        GameObject coinSound = Make("CoinSound", null, null, false);
        coinSound.AddComponent<AudioSource>();
        coinSound.AddComponent<CoinSound>();
        GameObject advice = Make("Advice", null, null, false);
        advice.AddComponent<AudioSource>();
        advice.AddComponent<AdviceGenerator>().Advices = new[] { new AudioClip { name = "Advice 1" }, new AudioClip { name = "Advice 2" } };
        GameObject music = Make("MusicManager", "Playable", null, false);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicPlayer>();
        GameObject button = Make("PlayButton", "UI", null, true);
        button.AddComponent<MeshRenderer>();
        button.AddComponent<ButtonScript>().Playables = new[] { speed, town, coinSound, advice, music };

        Console.WriteLine("The gaze rests on Play.");
        button.GetComponent<ButtonScript>().Clicked();
        // Shared by the piece loop and Meet, so each object gets its message once per run, however
        // long the truck stays on it.
        var met = new HashSet<GameObject>();
        // 15000 steps of 0.02 s make the 300 s named below.
        for (int step = 1; step <= 15000; step++)
        {
            // Head roll, swaying 10 degrees either way.
            camera.transform.localEulerAngles = new Vector3(0, 0, 10 * (float)Math.Sin(step * Time.deltaTime));
            Vector3 at = truck.transform.position;
            // Only z is compared: a piece at z 140 is entered on the first step the truck reaches
            // 140 or more; inactive pieces are never found.
            foreach (GameObject piece in GameObject.FindGameObjectsWithTag("TownKit"))
                if (at.z >= piece.transform.position.z && met.Add(piece))
                    piece.SendMessage("OnTriggerEnter", truckCollider);
            Meet("Coin", at, met, "OnTriggerEnter", truckCollider);
            Meet("Car", at, met, "OnCollisionEnter", new Collision());
            // Messages go out first, so any Destroy or LoadScene they ask for takes effect at the
            // end of this same step.
            PlayerLoop.Step();
            // By now the step has destroyed each root object not kept by DontDestroyOnLoad, so the
            // search below finds only the survivors.
            if (PlayerLoop.ScenesLoaded.Count > 0)
            {
                Console.WriteLine($"{Time.time,6:F1} s  scene asked for: {PlayerLoop.ScenesLoaded[0]}");
                foreach (GameObject kept in GameObject.FindGameObjectsWithTag("Playable"))
                    Console.WriteLine($"kept through the load: {kept.name}");
                return;
            }
            if (step % 50 == 0)
                Console.WriteLine($"{Time.time,6:F1} s  score {ScoreManager.Score,3}  speed {(CarSpeed.Instance == null ? 0 : CarSpeed.Instance.CurrentSpeed),5:F1}  truck {truck.transform.position}  player {player.transform.position}");
        }
        Console.WriteLine("No scene was asked for within 300 s.");
    }

    static GameObject Make(string name, string tag, Transform parent, bool active)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent);
        made.SetActive(active);
        return made;
    }

    static void Road(GameObject piece, GameObject prefab, GameObject car, GameObject coin)
    {
        TownKitTrigger road = piece.AddComponent<TownKitTrigger>();
        road.TownKit = prefab;
        road.L = piece.transform;
        road.Cars = new[] { car };
        road.Coin = new[] { coin };
    }

    /// <summary>
    /// Sends the message once to each object with the tag that the truck touches.
    /// </summary>
    static void Meet(string tag, Vector3 at, HashSet<GameObject> met, string message, object value)
    {
        // Touching means gaps under 1 in both x and z, with height ignored: with the truck at x
        // −1.5, an object at x −1 is met and one at x 0 is not.
        foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag))
            if (Math.Abs(g.transform.position.x - at.x) < 1 && Math.Abs(g.transform.position.z - at.z) < 1 && met.Add(g))
                g.SendMessage(message, value);
    }
}
