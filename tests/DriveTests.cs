/*
 * Drives the game's scripts through the engine's player loop and checks what they do over game
 * time: truck speed and its score steps, traffic timing, how far cars move, the crash sequence,
 * steering by head roll and how road pieces chain. Each test builds its objects with helpers
 * inherited from SceneTest, then moves time on with Run, which rounds seconds to 0.02 s steps, or
 * with single Steps. The scene lists and ScoreManager.Score are static, so every test in the
 * process shares them.
 */
using UnityEngine;
using Xunit;

public class DriveTests : SceneTest
{
    [Fact]
    public void TruckSpeedRisesToFiftyAndMovesTheTruckForward()
    {
        Rig();
        CarSpeed speed = Make("CarSpeed").AddComponent<CarSpeed>();
        // Run(5) is 250 steps; by then the speed is only part way up, between 20 and 40, and it
        // reaches exactly 50 by 11 s.
        PlayerLoop.Run(5);
        Assert.InRange(speed.CurrentSpeed, 20, 40);
        PlayerLoop.Run(6);
        Assert.Equal(50, speed.CurrentSpeed);
        float z = Truck.transform.position.z;
        PlayerLoop.Run(1);
        // At speed 50 the truck covers 5 units in one second, so it moves 0.1 units per second for
        // each unit of speed.
        Assert.Equal(z + 5, Truck.transform.position.z, 0.01);
    }

    [Fact]
    public void ScoreThresholdsRaiseTheSpeedOnceEachAndSevenHundredWins()
    {
        Rig();
        CarSpeed speed = Make("CarSpeed").AddComponent<CarSpeed>();
        PlayerLoop.Run(11);
        foreach ((int score, float target) in new[] { (150, 58f), (250, 70f), (400, 85f) })
        {
            ScoreManager.Score = score;
            // Twelve seconds at each score give the speed time to reach its target: 58 at score
            // 150, 70 at 250, 85 at 400.
            PlayerLoop.Run(12);
            Assert.Equal(target, speed.CurrentSpeed);
        }
        // Dropping the score back does not lower the speed, which stays at 85.
        ScoreManager.Score = 150;
        PlayerLoop.Run(5);
        Assert.Equal(85, speed.CurrentSpeed);
        ScoreManager.Score = 700;
        // One step at 700 is enough: the score resets to 0 and WinScreen is the only scene asked
        // for.
        PlayerLoop.Step();
        Assert.Equal(0, ScoreManager.Score);
        Assert.Equal(new[] { "WinScreen" }, PlayerLoop.ScenesLoaded);
    }

    [Fact]
    public void TrafficSpawnsACarAtTwoSecondsThenEveryThreeAndFadesTheCanvasOut()
    {
        Rig();
        GameObject car = GameObject.Prefab("Car");
        car.tag = "Car";
        Make("CarsGenerator").AddComponent<CarsGenerator>().Cars = new[] { car };
        // 95 steps reach 1.9 s, before the first spawn, when the Canvas alpha is between 0.4 and
        // 0.5.
        PlayerLoop.Run(1.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Car"));
        Assert.InRange(Canvas.GetComponent<CanvasGroup>().alpha, 0.4f, 0.5f);
        PlayerLoop.Run(0.2f);
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        Assert.Single(cars);
        Assert.Contains(cars[0].transform.position.x, new[] { 0f, -1f, -2f, -3f });
        Assert.Equal(-2, cars[0].transform.position.z);
        // One car at 2.1 s, still one at 4.9 s, two at 5.1 s: the second comes about 3 s after the
        // first.
        PlayerLoop.Run(2.8f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Car"));
        PlayerLoop.Run(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Car").Length);
    }

    [Theory]
    [InlineData(30, 0.8)]
    [InlineData(50, 0.7)]
    [InlineData(70, 0.6)]
    [InlineData(100, 0.5)]
    public void EnemyCarMovesAtAShareOfTheTruckSpeedThatShrinksAsSpeedRises(float truckSpeed, float share)
    {
        TruckSpeed(truckSpeed);
        EnemyCar car = Make("Car").AddComponent<EnemyCar>();
        PlayerLoop.Run(1);
        // For speed 70 and share 0.6, z after one second is 70 × 0.1 × 0.6 = 4.2.
        Assert.Equal(truckSpeed * 0.1 * share, car.transform.position.z, 0.01);
    }

    [Fact]
    public void EnemyCarWithoutTruckSpeedDrivesAtTenAndGoesAfterEightSecondsOrOnATrigger()
    {
        EnemyCar car = Make("Car").AddComponent<EnemyCar>();
        PlayerLoop.Run(1);
        Assert.Equal(10, car.transform.position.z, 0.01);
        PlayerLoop.Run(6.9f);
        // car != null uses Object's equality, which treats a destroyed object as null, so these
        // checks place the removal between 7.9 and 8.1 s.
        Assert.True(car != null);
        PlayerLoop.Run(0.2f);
        Assert.True(car == null);
        EnemyCar other = Make("Car").AddComponent<EnemyCar>();
        other.gameObject.SendMessage("OnTriggerEnter", null);
        PlayerLoop.Step();
        Assert.True(other == null);
    }

    EnemyCar Car(AudioClip crash)
    {
        GameObject car = Make("Car");
        car.AddComponent<BoxCollider>();
        EnemyCar script = car.AddComponent<EnemyCar>();
        script.G = crash;
        return script;
    }

    /// <summary>
    /// Sets the Canvas alpha to 0 and the music volume to 0.2, then runs one Step so the Starts
    /// have run before any crash is sent.
    /// </summary>
    AudioSource Music()
    {
        Rig();
        TruckSpeed(50);
        Canvas.GetComponent<CanvasGroup>().alpha = 0;
        AudioSource music = Make("MusicManager", "Playable").AddComponent<AudioSource>();
        music.volume = 0.2f;
        Make("CoinSound").AddComponent<CoinSound>();
        PlayerLoop.Step();
        return music;
    }

    [Fact]
    public void CrashPlaysItsClipShowsGameOverAndReturnsToTheMainScreen()
    {
        AudioSource music = Music();
        var crash = new AudioClip();
        EnemyCar car = Car(crash);
        ScoreManager.Score = 100;
        // Everything below is checked straight after the message, with no step: collider off,
        // camera child 1 hidden, music on the crash clip at full volume, score 0 and Canvas child
        // 1 shown.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.False(car.GetComponent<BoxCollider>().enabled);
        Assert.False(MainCamera.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("Editedd", music.name);
        Assert.Same(crash, music.clip);
        Assert.Equal(1, music.volume);
        Assert.True(music.isPlaying);
        Assert.Equal(0, ScoreManager.Score);
        Assert.True(Canvas.transform.GetChild(1).gameObject.activeSelf);
        // Times count from the crash: CoinSound.instance is null by 0.9 s, the player reaches y
        // 1000 between 0.9 and 1.1 s, and MainScreen is asked for between 11.8 and 12.2 s.
        PlayerLoop.Run(0.9f);
        Assert.True(CoinSound.instance == null);
        Assert.NotEqual(1000, Player.transform.position.y);
        PlayerLoop.Run(0.2f);
        Assert.Equal(new Vector3(0, 1000, 0), Player.transform.position);
        PlayerLoop.Run(10.7f);
        Assert.Empty(PlayerLoop.ScenesLoaded);
        PlayerLoop.Run(0.4f);
        Assert.Equal(new[] { "MainScreen" }, PlayerLoop.ScenesLoaded);
    }

    [Fact]
    public void ASecondCrashKeepsTheFirstClipAndAPendingCrashIgnoresTriggers()
    {
        AudioSource music = Music();
        var crash = new AudioClip();
        EnemyCar first = Car(crash);
        first.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Car(new AudioClip()).gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.Same(crash, music.clip);
        first.gameObject.SendMessage("OnTriggerEnter", null);
        PlayerLoop.Step();
        Assert.True(first != null);
    }

    [Fact]
    public void HeadRollSteersTheTruckSideways()
    {
        Rig();
        MainCamera.GetComponent<PlayerMovement>().enabled = true;
        MainCamera.transform.localEulerAngles = new Vector3(0, 0, 30);
        PlayerLoop.Run(1);
        // A 30 degree roll gives −sin(π/12) × 4 ≈ −1.04 in x after one second.
        Assert.Equal(-System.Math.Sin(System.Math.PI / 12) * 4, Truck.transform.position.x, 0.01);
    }

    /// <summary>
    /// A town piece prefab whose TownKit and L are its own, with two kinds of car and of coin.
    /// </summary>
    GameObject Kit()
    {
        GameObject kit = GameObject.Prefab("TownKit");
        kit.tag = "TownKit";
        TownKitTrigger road = kit.AddComponent<TownKitTrigger>();
        road.TownKit = kit;
        road.L = kit.transform;
        road.Cars = new[] { GameObject.Prefab("Car"), GameObject.Prefab("Van") };
        road.Coin = new[] { GameObject.Prefab("Coin"), GameObject.Prefab("Gem") };
        foreach (GameObject car in road.Cars)
            car.tag = "Car";
        foreach (GameObject coin in road.Coin)
            coin.tag = "Coin";
        return kit;
    }

    [Fact]
    public void TruckEnteringARoadPiecePlacesTheNextFortyAheadAndRemovesTheOldOne()
    {
        Rig();
        TruckSpeed(50);
        GameObject piece = Object.Instantiate(Kit(), new Vector3(0, 0, 100), Quaternion.identity);
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        // The cars exist as soon as Instantiate returns, with no Step, 20 and 15 ahead of the
        // piece's z 100; both coins are of one kind and lie between 110 and 119.
        Assert.Equal(120, cars[0].transform.position.z);
        Assert.Equal(115, cars[1].transform.position.z);
        GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
        Assert.Equal(2, coins.Length);
        Assert.Equal(coins[0].name, coins[1].name);
        Assert.All(coins, coin => Assert.InRange(coin.transform.position.z, 110, 119));
        piece.SendMessage("OnTriggerEnter", Truck.GetComponent<BoxCollider>());
        // The scene list keeps join order, so index 1 is the newer piece; it lacks the "(Clone)"
        // suffix that Instantiate adds and sits 40 ahead at z 140, with the third car found 20
        // beyond it at 160.
        GameObject next = GameObject.FindGameObjectsWithTag("TownKit")[1];
        Assert.Equal("TownKit", next.name);
        Assert.Equal(new Vector3(0, 0, 140), next.transform.position);
        Assert.Equal(160, GameObject.FindGameObjectsWithTag("Car")[2].transform.position.z);
        // At speed 50 the old piece goes between 9.9 and 10.1 s after the trigger; the next test
        // expects 15 s at speed 30.
        PlayerLoop.Run(9.9f);
        Assert.True(piece != null);
        PlayerLoop.Run(0.2f);
        Assert.True(piece == null);
        Assert.True(next != null);
    }

    [Fact]
    public void BelowSpeedFortyTheOldPieceStaysFifteenSecondsAndOtherCollidersDoNothing()
    {
        Rig();
        TruckSpeed(30);
        GameObject piece = Object.Instantiate(Kit(), new Vector3(0, 0, 0), Quaternion.identity);
        // A collider that is not the truck's leaves the scene with its single piece.
        piece.SendMessage("OnTriggerEnter", Make("Tree").AddComponent<BoxCollider>());
        Assert.Single(GameObject.FindGameObjectsWithTag("TownKit"));
        piece.SendMessage("OnTriggerEnter", Truck.GetComponent<BoxCollider>());
        PlayerLoop.Run(14.9f);
        Assert.True(piece != null);
        PlayerLoop.Run(0.2f);
        Assert.True(piece == null);
    }

    [Fact]
    public void TheTwoCarsOfAPieceNeverShareALane()
    {
        GameObject kit = Kit();
        for (int i = 0; i < 40; i++)
        {
            // Reset clears the scene and time but not the prefab, which never joined the scene;
            // forty fresh copies give the placement many chances to put both cars in one lane.
            PlayerLoop.Reset();
            Object.Instantiate(kit, new Vector3(0, 0, 0), Quaternion.identity);
            GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
            Assert.NotEqual(cars[0].transform.position.x, cars[1].transform.position.x);
        }
    }
}
