using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSpeed : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. EnemyCar reads CurrentSpeed through it and behaves differently while it is
    /// null.
    /// </summary>
    public static CarSpeed Instance;
    public float[] Times;
    public float[] Speeds;
    private int Current = 0;
    private bool G;
    private bool E;
    private bool T;
    public float CurrentSpeed;
    private Coroutine SpeedChange;
    void Awake()
    {
        Instance = this;
        // Ramps from 0 to 50 at rate 20.
        ChangeSpeed(50, 20);
    }

    void FixedUpdate()
    {
        // Thresholds are checked from the highest down, so only one applies per step. Each flag
        // lets its speed change start once per instance. A score of 700 wins.
        if (ScoreManager.Score >= 700)
        {
            EnD();
        }
        else if (ScoreManager.Score >= 400)
        {
            if (!G)
            {
                ChangeSpeed(85, 06);
                G = true;
            }
        }
        else if (ScoreManager.Score >= 250)
        {
            if (!E)
            {
                ChangeSpeed(70, 07);
                E = true;
            }
        }
        else if (ScoreManager.Score >= 150)
        {
            if (!T)
            {
                ChangeSpeed(58, 06);
                T = true;
            }
        }
        // Moves the truck forward at CurrentSpeed * 0.1 units per second, e.g. 5 units/s at speed
        // 50.
        GameObject.FindGameObjectWithTag("FireTruckBody").transform.Translate(0, 0, CurrentSpeed * Time.deltaTime * 0.1f);
    }

    public void ChangeSpeed(float S, float CSS)
    {
        // Only one ramp runs at a time. A new target replaces the old ramp, starting from the
        // current speed.
        if (SpeedChange != null)
            StopCoroutine(SpeedChange);
        SpeedChange = StartCoroutine(Change(S,CSS));
    }

    IEnumerator Change(float S, float CSS)
    {
        // Speed rises by CSS * 0.25..0.35 per second, so 0 to 50 at CSS 20 takes about 7 to 10
        // seconds. The ramp stops within 0.5 of the target and then snaps to it.
        while (CurrentSpeed < S - 0.5)
        {
            CurrentSpeed += CSS * Random.Range(0.5f, 0.7f) * Time.deltaTime * 0.5f;
            yield return 0;
            
        }
        while (CurrentSpeed > S + 0.5)
        {
            CurrentSpeed -= CSS * Random.Range(0.5f, 0.4f) * Time.deltaTime * 0.5f;
            yield return 0;
        }
        CurrentSpeed = S;
        yield return null;
    }

    IEnumerator FadeIn(CanvasGroup T)
    {
        while (T.alpha < 1)
        {
            T.alpha += 0.5f * Time.deltaTime;
            yield return 0;
        }
        yield return null;
    }

    private void EnD()
    {
        // Score is static and survives scene loads, so it is reset before the win scene loads.
        ScoreManager.Score = 0;
        SceneManager.LoadScene("WinScreen");
    }
}
