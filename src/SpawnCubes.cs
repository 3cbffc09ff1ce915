/*
 * Clones the wave template distance above the last wave in myWaves and appends the clone, so
 * repeated calls stack waves upward; myWaves must not be empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnCubes : MonoBehaviour
{
    public GameObject wave;
    public float distance;
    public List<GameObject> myWaves;

    public void InstantiateNewWave()
    {
        Vector3 last = myWaves[myWaves.Count - 1].transform.position;
        GameObject newWave = Instantiate(wave);
        newWave.transform.position = last + new Vector3(0, distance, 0);
        myWaves.Add(newWave);
    }
}
