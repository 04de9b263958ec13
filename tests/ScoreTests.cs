/*
 * Checks the coin, sound and advice scripts: Sound builds an object with an AudioSource and the
 * script T so a test can read what that script plays. One PlayerLoop.Step after setup lets the
 * scripts register themselves before a coin is triggered with SendMessage.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : SceneTest
{
    AudioSource Sound<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject holder = Make(name);
        AudioSource source = holder.AddComponent<AudioSource>();
        holder.AddComponent<T>();
        return source;
    }

    [Fact]
    public void CoinAddsTwentyFivePlaysItsSoundAndGoesAndEveryHundredAsksForAdvice()
    {
        AudioSource coinSound = Sound<CoinSound>("CoinSound");
        AudioSource advice = Sound<AdviceGenerator>("Advice");
        advice.GetComponent<AdviceGenerator>().Advices = new[] { new AudioClip() };
        ScoreManager first = Make("Coin").AddComponent<ScoreManager>();
        ScoreManager second = Make("Coin").AddComponent<ScoreManager>();
        // Starting at 25 makes the first coin reach 50, which is not a multiple of 100, so the
        // advice stays silent. Setting 75 later makes the second coin reach 100.
        ScoreManager.Score = 25;
        PlayerLoop.Step();
        first.gameObject.SendMessage("OnTriggerEnter", null);
        Assert.Equal(50, ScoreManager.Score);
        Assert.True(coinSound.isPlaying);
        Assert.False(advice.isPlaying);
        // The coin is expected to be gone only after a further frame.
        PlayerLoop.Step();
        Assert.True(first == null);
        ScoreManager.Score = 75;
        second.gameObject.SendMessage("OnTriggerEnter", null);
        Assert.Equal(100, ScoreManager.Score);
        Assert.True(advice.isPlaying);
    }

    [Fact]
    public void AnUntouchedCoinGoesAfterFifteenSeconds()
    {
        ScoreManager coin = Make("Coin").AddComponent<ScoreManager>();
        // Running 14.9 seconds and then 0.2 more brackets the 15-second lifetime.
        PlayerLoop.Run(14.9f);
        Assert.True(coin != null);
        PlayerLoop.Run(0.2f);
        Assert.True(coin == null);
    }

    [Fact]
    public void AdvicePlaysOneOfItsClipsPickedAtRandom()
    {
        AudioSource source = Sound<AdviceGenerator>("Advice");
        AudioClip[] clips = { new AudioClip(), new AudioClip(), new AudioClip() };
        source.GetComponent<AdviceGenerator>().Advices = clips;
        PlayerLoop.Step();
        var played = new System.Collections.Generic.HashSet<AudioClip>();
        // Sixty draws from three clips should reach every clip. The chance that one is missed,
        // about 3×(2/3)^60, is negligible.
        for (int i = 0; i < 60; i++)
        {
            AdviceGenerator.instance.GenerateAdvice();
            Assert.Contains(source.clip, clips);
            played.Add(source.clip);
        }
        Assert.True(source.isPlaying);
        Assert.Equal(3, played.Count);
    }
}
