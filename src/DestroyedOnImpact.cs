/*
 * Removes any object tagged wave that enters this trigger from the spawner's list, destroys it,
 * and has the spawner create a replacement wave.
 */
using System.Collections.Generic;
using UnityEngine;

public class DestroyedOnImpact : MonoBehaviour
{
    public SpawnCubes spawner;
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "wave")
        {
            spawner.myWaves.Remove(coll.gameObject);
            Destroy(coll.gameObject);
            spawner.InstantiateNewWave();
        }
    }
   
}
