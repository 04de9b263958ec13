/*
 * Builds an endless road from repeating town kits. Each kit places two cars and two coins on
 * Awake. When the truck enters its trigger, it spawns the next kit 40 units beyond L and schedules
 * L's object for destruction, after 10 seconds at speed 40 or more and 15 below.
 */
using UnityEngine;

public class TownKitTrigger : MonoBehaviour
{
    public GameObject TownKit;
    public Transform L;
    public GameObject[] Cars;
    public GameObject[] Coin;
    private void Awake()
    {
        GenerateCarsAndCoins();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "FireTruckBody")
        {
            GameObject NextKit = Instantiate(TownKit, new Vector3(L.position.x, L.position.y, L.position.z + 40), Quaternion.identity);
            NextKit.name = "TownKit";
            if (CarSpeed.Instance.CurrentSpeed < 40)
            {
                Invoke("DES", 15);
            }
            else
            {
                Invoke("DES", 10);
            }
        }
    }
    void DES()
    {
        Destroy(L.gameObject);
    }
    void GenerateCarsAndCoins()
    {
        int CarIndex = Random.Range(0, Cars.Length);
        int Lane = Random.Range(0, 4);
        Instantiate(Cars[CarIndex], new Vector3(-Lane, Cars[CarIndex].transform.position.y, TownKit.transform.position.z + 20), Quaternion.identity);
        CarIndex = Random.Range(0, Cars.Length);
        // Rerolls until the second car's lane differs from the first, so the two cars never share
        // a lane; the 0..3 lane range makes this always end.
        for (int FirstLane = Lane; FirstLane == Lane;)
            Lane = Random.Range(0, 4);
        Instantiate(Cars[CarIndex], new Vector3(-Lane, Cars[CarIndex].transform.position.y, TownKit.transform.position.z + 15), Quaternion.identity);
        Lane = Random.Range(0, 4);
        int CoinIndex = Random.Range(0, Coin.Length);
        // Both coins use the same prefab index and a random depth 10 to 19 ahead, so they may land
        // in a lane or spot a car already uses.
        Instantiate(Coin[CoinIndex], new Vector3(-Lane, Coin[CoinIndex].transform.position.y, TownKit.transform.position.z + Random.Range(10,20)), Quaternion.identity);
        Lane = Random.Range(0, 4);
        Instantiate(Coin[CoinIndex], new Vector3(-Lane, Coin[CoinIndex].transform.position.y, TownKit.transform.position.z + Random.Range(10, 20)), Quaternion.identity);
    }
}
