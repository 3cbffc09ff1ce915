/*
 * Deletes all saved player preferences on every frame the 1 key is held.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WManager : MonoBehaviour {

    public void Update() //For testing only
    {
        if (Input.GetKey(KeyCode.Alpha1))
            PlayerPrefs.DeleteAll();
    }
}
