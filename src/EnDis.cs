/*
 * Action activates each object in enable and then deactivates each object in disable, so an object
 * in both lists ends up inactive.
 */
using UnityEngine;

public class EnDis : MonoBehaviour
{
    public GameObject[] enable;
    public GameObject[] disable;

    public void Action()
    {
        for (int i = 0; i < enable.Length; i++)
        {
            enable[i].SetActive(true);
        }

        for (int i = 0; i < disable.Length; i++)
        {
            disable[i].SetActive(false);
        }
    }
}
