/*
 * Shows the game-over UI only while the saved "ads" count is below two, and stores the count plus
 * one each time it does.
 */
using UnityEngine;

public class MyScriptsUpdate : MonoBehaviour
{
    public int cont;
    public GameObject gameoverUI;
    public void MyGameOver()
    {
        // A missing key reads as zero, so the UI shows on the first two calls.
        cont = PlayerPrefs.GetInt("ads");
        if (cont < 2)
        {
            gameoverUI.SetActive(true);
            cont++;
            PlayerPrefs.SetInt("ads",cont);
        }
    }
}
