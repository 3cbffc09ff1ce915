/*
 * Loads the Main scene three seconds after start and meanwhile fills the bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NextScene : MonoBehaviour
{
    public Image bar;

    void Start()
    {
        StartCoroutine(LoadScene());
    }
    

    IEnumerator LoadScene() 
    {
        yield return new WaitForSeconds(3.0f);
        SceneManager.LoadScene("Main");
    }

    public void Update()
    {
        // Adding a third of each frame's elapsed seconds fills the bar from zero to full in about
        // three seconds, matching the load delay.
        bar.fillAmount += Time.deltaTime/3;
    }

}
