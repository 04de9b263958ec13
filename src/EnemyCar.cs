/*
 * Moves a traffic car forward each physics step at a fraction of the truck's speed and handles a
 * collision as a crash. The crash disables the car's collider, swaps the music to clip G, clears
 * the score and fades in a camera overlay. It then returns to MainScreen after twelve seconds.
 * While that EnD invoke is pending, OnTriggerEnter no longer destroys the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyCar : MonoBehaviour
{
    public AudioClip G;
    void FixedUpdate()
    {
        if(CarSpeed.Instance != null)
        {
            // Higher truck speeds use a smaller factor, so the truck overtakes the car faster. At
            // speed 100 the car moves 100 * 0.1 * 0.5 = 5 units per second; at 50 it moves 3.5.
            if (CarSpeed.Instance.CurrentSpeed > 90)
            {
                transform.Translate(0, 0, CarSpeed.Instance.CurrentSpeed * Time.deltaTime * 0.1f * 0.5f);

            }
            else if(CarSpeed.Instance.CurrentSpeed > 60)
            {
                transform.Translate(0, 0, CarSpeed.Instance.CurrentSpeed * Time.deltaTime * 0.1f * 0.6f);

            }
            else if (CarSpeed.Instance.CurrentSpeed > 40)
            {
                transform.Translate(0, 0, CarSpeed.Instance.CurrentSpeed * Time.deltaTime * 0.1f * 0.7f);

            }
            else
            {
                transform.Translate(0, 0, CarSpeed.Instance.CurrentSpeed * Time.deltaTime * 0.1f *0.8f);
            }
        }
        else
        {
            // Without a CarSpeed instance the car moves at a fixed 10 units per second and removes
            // itself after eight seconds. The IsInvoking check stops it from rescheduling every
            // step.
            transform.Translate(0, 0, 10 * Time.deltaTime);

            if (!IsInvoking("Crsh"))
            {
                Invoke("Crsh", 8);
            }
        }
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        GetComponent<BoxCollider>().enabled = false;

        GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(1).gameObject.active = false;
        Invoke("EnD", 12);

        GameObject[] Playable = GameObject.FindGameObjectsWithTag("Playable");
        for(int i=0;i<Playable.Length;i++)
        {
            if (Playable[i].name == "MusicManager" )
            {
                // After renaming, later crashes no longer find this object by name, so its clip is
                // swapped once.
                Playable[i].name = "Editedd";
                Playable[i].GetComponent<AudioSource>().clip = G;
                Playable[i].GetComponent<AudioSource>().volume = 1;
                Playable[i].GetComponent<AudioSource>().Play();
            }
        }

        Destroy(CoinSound.instance);
        ScoreManager.Score = 0;
        GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        StartCoroutine(FadeIn(GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(0).GetComponent<CanvasGroup>()));
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!IsInvoking("EnD"))
        {
            Destroy(gameObject);

        }
    }

    IEnumerator FadeIn(CanvasGroup Group)
    {
        while(Group.alpha < 1)
        {
            Group.alpha += 0.5f * Time.deltaTime;
            if(Group.alpha > 0.5)
            {
                GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 1000, 0);

            }
            yield return 0;
        }
        yield return null;
    }

    private void EnD()
    {
        SceneManager.LoadScene("MainScreen");
    }
    void Crsh()
    {
        Destroy(gameObject);
    }
}
