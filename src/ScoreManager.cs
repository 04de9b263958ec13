/*
 * A coin. Touching it adds 25 to the static Score, plays the coin sound, requests advice at each
 * multiple of 100 and removes the coin. Untouched coins remove themselves after 15 seconds.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static int Score = 0;
    void Start()
    {
        Invoke("EnD",15);
    }
    private void OnTriggerEnter(Collider other)
    {
        Score += 25;
        if(Score % 100 == 0)
        {
            AdviceGenerator.instance.GenerateAdvice();

        }
        CoinSound.instance.GenerateSound();
        Destroy(gameObject);
    }

    public void EnD()
    {
        Destroy(gameObject);

    }
}
