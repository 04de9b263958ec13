/*
 * Holds the shared fire truck speed. Awake publishes Instance and ramps toward 50. FixedUpdate
 * raises the target at scores 150, 250 and 400, loads the win screen at 700, and moves the truck
 * by the current speed. Only one speed coroutine runs at a time, because ChangeSpeed stops the
 * previous one first. EnemyCar and TownKitTrigger read CurrentSpeed through Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSpeed : MonoBehaviour
{
    public static CarSpeed Instance;
    public float[] Times;
    public float[] Speeds;
    private int Current = 0;
    private bool Reached400;
    private bool Reached250;
    private bool Reached150;
    public float CurrentSpeed;
    private Coroutine SpeedChange;
    void Awake()
    {
        Instance = this;
        ChangeSpeed(50, 20);
    }

    void FixedUpdate()
    {
        // Thresholds are checked from highest down, so only the highest reached tier applies, and
        // each Reached flag makes its ramp start once instead of every step.
        if (ScoreManager.Score >= 700)
        {
            EnD();
        }
        else if (ScoreManager.Score >= 400)
        {
            if (!Reached400)
            {
                ChangeSpeed(85, 6);
                Reached400 = true;
            }
        }
        else if (ScoreManager.Score >= 250)
        {
            if (!Reached250)
            {
                ChangeSpeed(70, 7);
                Reached250 = true;
            }
        }
        else if (ScoreManager.Score >= 150)
        {
            if (!Reached150)
            {
                ChangeSpeed(58, 6);
                Reached150 = true;
            }
        }
        // At speed 50 the truck moves 50 * 0.1 = 5 units per second along its local z.
        GameObject.FindGameObjectWithTag("FireTruckBody").transform.Translate(0, 0, CurrentSpeed * Time.deltaTime * 0.1f);
    }

    public void ChangeSpeed(float Target, float Rate)
    {
        if (SpeedChange != null)
            StopCoroutine(SpeedChange);
        SpeedChange = StartCoroutine(Change(Target, Rate));
    }

    IEnumerator Change(float Target, float Rate)
    {
        // Speed rises by Rate * 0.25..0.35 per second, so 0 to 50 at Rate 20 takes about 7 to 10
        // seconds. The ramp stops within 0.5 of the target and then snaps to it.
        while (CurrentSpeed < Target - 0.5)
        {
            CurrentSpeed += Rate * Random.Range(0.5f, 0.7f) * Time.deltaTime * 0.5f;
            yield return 0;
            
        }
        while (CurrentSpeed > Target + 0.5)
        {
            CurrentSpeed -= Rate * Random.Range(0.5f, 0.4f) * Time.deltaTime * 0.5f;
            yield return 0;
        }
        CurrentSpeed = Target;
        yield return null;
    }

    IEnumerator FadeIn(CanvasGroup Group)
    {
        while (Group.alpha < 1)
        {
            Group.alpha += 0.5f * Time.deltaTime;
            yield return 0;
        }
        yield return null;
    }

    /// <summary>
    /// Score is static and survives scene loads, so it is cleared before the win screen loads.
    /// </summary>
    private void EnD()
    {
        ScoreManager.Score = 0;
        SceneManager.LoadScene("WinScreen");
    }
}
