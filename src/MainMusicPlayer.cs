/*
 * Des fades this object's AudioSource volume down at 0.5 per second and destroys the object two
 * seconds later, the time a fade from full volume takes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMusicPlayer : MonoBehaviour
{
    public GameObject MusicPrefep;
    private float R = 27;
    private bool Instant = false;
    private void Update()
    {
    }

    public void Des()
    {
        StartCoroutine(Low());
        Invoke("Y", 2);
    }

    IEnumerator Low()
    {
        while(GetComponent<AudioSource>().volume > 0)
        {
            GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;
            yield return 0;

        }
        yield return null;
    }

    void Y()
    {
        Destroy(gameObject);
    }
}
