/*
 * Publishes itself as a static instance so coin pickups can play its AudioSource.
 */
using UnityEngine;

public class CoinSound : MonoBehaviour
{
    public static CoinSound instance;
    void Start()
    {
        instance = this;
    }

    public void GenerateSound()
    {
        GetComponent<AudioSource>().Play();
    }
}
