/*
 * Fades a CanvasGroup in on Start and counts Length down each frame. When Length reaches zero, it
 * fades the group out and then loads NextSceneName. FadingOut makes the fade-out coroutine start
 * once; without it Update would start a new one every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasFade : MonoBehaviour
{
    public float FadeInSpeed;
    public float FadeOutSpeed;
    public float Length;
    public string NextSceneName;
    private CanvasGroup Group;
    private bool FadingOut;
    void Start()
    {
        Group = GetComponent<CanvasGroup>();
        StartCoroutine(FadeIn(FadeInSpeed));
    }

    private void Update()
    {

        Length -= Time.deltaTime;
        if(Length <= 0 && !FadingOut)
        {
            FadingOut = true;
            StartCoroutine(FadeOut(FadeOutSpeed));

        }
    }
    IEnumerator FadeIn(float Speed)
    {
        // CanvasGroup clamps alpha to 0..1, so the loop ends at exactly 1. At Speed 0.5 a full fade
        // takes about two seconds.
        while(Group.alpha < 1)
        {
            Group.alpha += Speed * Time.deltaTime;
            yield return 0;
        }
        yield return null;
    }

    IEnumerator FadeOut(float Speed)
    {
        // Alpha is clamped at 0, so the loop ends and the scene loads once the group is fully
        // transparent.
        while (Group.alpha > 0)
        {
            Group.alpha -= Speed * Time.deltaTime;
            yield return 0;
        }
        SceneManager.LoadScene(NextSceneName);
        yield return null;
    }
}
