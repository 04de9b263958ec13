using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    void FixedUpdate()
    {
        // This is the quaternion's z component, not an angle; the truck slides sideways opposite
        // its sign.
        float Roll = transform.rotation.z;

        GameObject.FindGameObjectWithTag("FireTruckBody").transform.Translate(-Roll * Time.deltaTime * 4, 0, 0);
    }
}
