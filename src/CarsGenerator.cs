/*
 * Spawns a random car in a random lane at z = -2, first after two seconds and then every three. On
 * Start, fades out the first child CanvasGroup of the main camera at 0.3 per second, which takes
 * about 3.3 seconds from full opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarsGenerator : MonoBehaviour
{
    public GameObject[] Cars;
    private float Timer=2;
    private void Start()
    {
        StartCoroutine(FadeOut(GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(0).GetComponent<CanvasGroup>()));
    }

    void FixedUpdate()
    {
        Timer -= Time.deltaTime;
        if(Timer <= 0)
        {
            Timer = 3;
            int CarIndex = Random.Range(0, Cars.Length);
            // The integer Random.Range excludes its upper bound, so Lane is 0..3 and the lanes are
            // x = 0, -1, -2, -3.
            int Lane = Random.Range(0, 4);
            Instantiate(Cars[CarIndex], new Vector3(-Lane, 0, -2), Quaternion.identity);

        }
    }
    IEnumerator FadeOut(CanvasGroup Group)
    {
        while (Group.alpha > 0)
        {
            Group.alpha -= 0.3f * Time.deltaTime;
            yield return 0;
        }
        yield return null;
    }
}
