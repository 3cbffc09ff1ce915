/*
 * Fires the animator's StampedOn trigger when a collider tagged Player enters this object's 2D
 * trigger.
 */
using UnityEngine;

public class Bounce : MonoBehaviour {


    public Animator anime;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Player")
        {
            anime.SetTrigger("StampedOn");
        }
    }
}
