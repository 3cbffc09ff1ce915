/*
 * Pushes the locally stored high score and upgrade prices to the server for the player id saved at
 * login or registration. Set sends a PATCH to player/{id} with count, x2 and x3, and the callback
 * only logs the response, whether or not it parses as JSON.
 */
using System.Collections;
using UnityEngine;

public class SetScore : MonoBehaviour
{
    public static SetScore Instance;
    public string url = "http://203.0.113.10/v1/";
    public void Awake()
    {
        Instance = this;
    }
    public void Set()
    {
        int id = PlayerPrefs.GetInt("id");
        int x2 = PlayerPrefs.GetInt("x2");
        int x3 = PlayerPrefs.GetInt("x3");
        int highscore = PlayerPrefs.GetInt("HIGHSCORE");
        var param = new Hashtable();
        param["count"] = highscore;
        param["x2"] = x2;
        param["x3"] = x3;
        // For example, id 7 patches url + "player/7", with count taken from HIGHSCORE.
        UnityHTTP.Request httpRequest = new UnityHTTP.Request("patch", url + "player/" + id.ToString(), param);
        httpRequest.Send((request) =>
        {
            bool success = false;
            Debug.Log(request.response.Text);
            Hashtable responseObject =
            (Hashtable)JSON.JsonDecode(request.response.Text, ref success);
            if (!success) // проверка есть ли с сервера data
            {
                Debug.Log(request.response.Text); 
            }
            else
            {
                Debug.Log(request.response.Text);
            }

        });

    }
}
