/*
 * Checks the menu, fade and music scripts by building small scenes with the SceneTest helpers,
 * acting on them, advancing time with PlayerLoop.Run or Step, and asserting on what remains. The
 * button tests use Rig for the truck, Player and camera, plus an inactive playable that only the
 * play button should wake. The fade tests pair a CanvasGroup with a CanvasFade, and the music
 * tests load a scene through SceneManager to see which objects survive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Tags the object "UI" and adds a MeshRenderer, because the gaze tests read whether clicking
    /// hides it and looking away shows it again.
    /// </summary>
    ButtonScript Button(string name, params GameObject[] playables)
    {
        GameObject button = Make(name, "UI");
        button.AddComponent<MeshRenderer>();
        ButtonScript script = button.AddComponent<ButtonScript>();
        script.Playables = playables;
        return script;
    }

    /// <summary>
    /// Starts inactive so that activeSelf turning true proves the play button woke it.
    /// </summary>
    GameObject Asleep(string name)
    {
        GameObject playable = Make(name);
        playable.SetActive(false);
        return playable;
    }

    [Fact]
    public void PlayButtonSeatsThePlayerAndWakesThePlayablesTwoSecondsAfterTheGaze()
    {
        Rig();
        GameObject speed = Asleep("CarSpeed");
        CarSpeed carSpeed = speed.AddComponent<CarSpeed>();
        ButtonScript play = Button("PlayButton", speed);
        // Turning the player to 90 degrees first lets the later check against Quaternion.identity
        // show that the play button reset the rotation.
        Player.transform.localEulerAngles = new Vector3(0, 90, 0);
        play.Clicked();
        Assert.False(play.GetComponent<MeshRenderer>().enabled);
        // Running 1.9 seconds and then 0.2 more brackets the two-second delay: nothing is awake at
        // 1.9 seconds, and everything is awake by 2.1.
        PlayerLoop.Run(1.9f);
        Assert.False(speed.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(speed.activeSelf);
        Assert.Same(carSpeed, CarSpeed.Instance);
        Assert.Equal(new Vector3(-0.1619999f, 0.419f, -0.07299995f), Player.transform.localPosition);
        Assert.Equal(Quaternion.identity, Player.transform.rotation);
        Assert.Equal(40, MainCamera.GetComponent<Camera>().farClipPlane);
        Assert.True(MainCamera.GetComponent<PlayerMovement>().enabled);
        // Unity overloads == so a destroyed object compares equal to null; the play button is
        // expected to be gone.
        Assert.True(play == null);
    }

    [Fact]
    public void AnyOtherButtonOnlyTurnsThePlayer()
    {
        Rig();
        GameObject speed = Asleep("CarSpeed");
        ButtonScript other = Button("SettingsButton", speed);
        other.Clicked();
        PlayerLoop.Run(2.1f);
        // Any other button only sets a fixed yaw of 134.21 degrees, leaves the playable asleep and
        // is not destroyed.
        Assert.Equal(Quaternion.Euler(0, 134.21f, 0), Player.transform.localRotation);
        Assert.False(speed.activeSelf);
        Assert.True(other != null);
    }

    [Fact]
    public void LookingAwayWithinTwoSecondsCancelsTheAction()
    {
        Rig();
        ButtonScript play = Button("PlayButton");
        play.Clicked();
        PlayerLoop.Run(1);
        // Calling InClicked at one second, before the delay ends, must show the renderer again and
        // keep the far clip plane at 1000 even after two more seconds.
        play.InClicked();
        Assert.True(play.GetComponent<MeshRenderer>().enabled);
        PlayerLoop.Run(2);
        Assert.True(play != null);
        Assert.Equal(1000, MainCamera.GetComponent<Camera>().farClipPlane);
    }

    /// <summary>
    /// Alpha starts at 0 and fades in at 1 per second. Length is 3, and the caller picks the
    /// fade-out speed.
    /// </summary>
    CanvasGroup Fade(float fadeOutSpeed)
    {
        GameObject screen = Make("Fade");
        CanvasGroup group = screen.AddComponent<CanvasGroup>();
        group.alpha = 0;
        CanvasFade fade = screen.AddComponent<CanvasFade>();
        fade.FadeInSpeed = 1;
        fade.FadeOutSpeed = fadeOutSpeed;
        fade.Length = 3;
        fade.NextSceneName = "MainScreen";
        return group;
    }

    [Fact]
    public void ScreenFadesInThenOutAfterItsLengthAndLoadsTheNextScene()
    {
        CanvasGroup group = Fade(2);
        // After 0.5 seconds alpha is near 0.5. By 1.1 seconds it stops at 1. By 3.3 seconds it is
        // partway down at speed 2 and no scene has loaded, and by 3.8 seconds MainScreen has
        // loaded. Ranges absorb frame steps that miss exact times.
        PlayerLoop.Run(0.5f);
        Assert.InRange(group.alpha, 0.45f, 0.55f);
        PlayerLoop.Run(0.6f);
        Assert.Equal(1, group.alpha);
        PlayerLoop.Run(2.2f);
        Assert.InRange(group.alpha, 0.2f, 0.8f);
        Assert.Empty(PlayerLoop.ScenesLoaded);
        PlayerLoop.Run(0.5f);
        Assert.Equal(new[] { "MainScreen" }, PlayerLoop.ScenesLoaded);
    }

    [Fact]
    public void ZeroFadeOutSpeedNeverLoads()
    {
        // With a fade-out speed of 0, alpha stays at 1 for 20 seconds and no scene loads.
        CanvasGroup group = Fade(0);
        PlayerLoop.Run(20);
        Assert.Equal(1, group.alpha);
        Assert.Empty(PlayerLoop.ScenesLoaded);
    }

    [Fact]
    public void ANewMusicPlayerReplacesThePreviousOneAndIsKeptThroughSceneLoads()
    {
        GameObject first = Make("Music");
        first.AddComponent<MusicPlayer>();
        // One step lets the first player register before the second appears. After the load the
        // first is destroyed, the second is kept, and the plain Title object goes with the old
        // scene.
        PlayerLoop.Step();
        GameObject second = Make("Music");
        MusicPlayer player = second.AddComponent<MusicPlayer>();
        GameObject other = Make("Title");
        SceneManager.LoadScene("MainScreen");
        PlayerLoop.Step();
        Assert.True(first == null);
        Assert.Same(player, MusicPlayer.instance);
        Assert.True(second != null);
        Assert.True(other == null);
    }

    [Fact]
    public void MainMusicFadesOutAndGoesAtTwoSeconds()
    {
        GameObject music = Make("MainMusic");
        AudioSource source = music.AddComponent<AudioSource>();
        // After Des, the volume is near half at one second and 0 once the object is destroyed just
        // after two seconds.
        music.AddComponent<MainMusicPlayer>().Des();
        PlayerLoop.Run(1);
        Assert.InRange(source.volume, 0.45f, 0.55f);
        PlayerLoop.Run(0.9f);
        Assert.True(music != null);
        PlayerLoop.Run(0.2f);
        Assert.Equal(0, source.volume);
        Assert.True(music == null);
    }
}
