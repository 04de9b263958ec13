using UnityEngine;

public class AdviceGenerator : MonoBehaviour
{
    /// <summary>
    /// Set in Start. ScoreManager asks for advice through this reference at every 100 points.
    /// </summary>
    public static AdviceGenerator instance;
    public AudioClip[] Advices;
    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Plays one of the advice clips, picked at random.
    /// </summary>
    public void GenerateAdvice()
    {
        GetComponent<AudioSource>().clip = Advices[Random.Range(0, Advices.Length)];
        GetComponent<AudioSource>().Play();
    }
}
