/*
 * Runs a delayed button action. Clicked hides the mesh and schedules Action two seconds later, and
 * InClicked cancels it and shows the mesh again, so Action fires only if InClicked does not arrive
 * within those two seconds. Action either starts play or turns the player to a fixed yaw.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour { 
    public GameObject[] Playables;
    public void Clicked()
    {
        GetComponent<MeshRenderer>().enabled = false;
        Invoke("Action",2);
    }
    public void InClicked()
    {
        CancelInvoke("Action");
        GetComponent<MeshRenderer>().enabled = true;
    }

    void Action()
    {
        // Only these two object names start the game; every other button takes the else branch.
        if(gameObject.name=="PlayButton"|| gameObject.name == "PlayPicture")
        {
            GameObject.FindGameObjectWithTag("Player").transform.localPosition = new Vector3(-0.1619999f, 0.419f, -0.07299995f);
            GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
            for (int i=0;i<Playables.Length;i++)
                Playables[i].active=true;
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().farClipPlane = 40;
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerMovement>().enabled = true;
            GameObject[] UI = GameObject.FindGameObjectsWithTag("UI");
            for (int i = 0; i < UI.Length; i++)
                Destroy(UI[i]);
        }
        else
        {
            GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles = new Vector3(0, 134.21f, 0);
            CancelInvoke("Action");
        }
    }
}
