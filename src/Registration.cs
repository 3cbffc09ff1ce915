/*
 * Creates a server account from the username and password fields and signs the player in locally
 * on success. The flow matches Avtorisation: BtnRegistration clears the error label and starts a
 * coroutine that posts the fields. The callback either prints the server's error messages, or
 * stores name, id, x2 and x3 in PlayerPrefs, sets enter, calls EnDis.Action and opens the
 * leaderboard. Unlike login, it does not write HIGHSCORE or reset the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Registration : MonoBehaviour
{
    public LiderBoard liders;
    public InputField username;
    public InputField password;
    public int id;
    public Text text_error;
    public string url = "http://203.0.113.10/v1/";

    public void BtnRegistration()
    {
        // Cleared first because the error paths append with +=, so earlier messages would
        // otherwise pile up.
        text_error.text = string.Empty;
        StartCoroutine(SendRegistration());
    }


    /// <summary>
    /// The coroutine only sends the request and ends with yield break; the callback runs when the
    /// reply arrives.
    /// </summary>
    IEnumerator SendRegistration()
    {
        var param = new Hashtable();
        param["password"] = password.text;
        param["username"] = username.text;
        UnityHTTP.Request httpRequest = new UnityHTTP.Request("post", url + "player/registration", param);
        httpRequest.Send((request) =>
        {
            bool success = false;
            Hashtable responseObject =
            (Hashtable)JSON.JsonDecode(request.response.Text, ref success);
            if (!success) // проверка есть ли с сервера data
            {
                Debug.LogWarning("Could not parse JSON response!"); return;
            }

            if (responseObject.ContainsKey("error")) // если есть в Hashtable errorr , если нет все верно
            {
                if (responseObject["error"] is string) // проверяем есть ли ошибка? Текст или что то другое
                {
                    Debug.LogWarning((string)responseObject["error"]); // выводим ошибку
                    text_error.text += (string)responseObject["error"];
                }
                else
                {
                    // Field errors come as a table from field name to a message list. For example,
                    // {"password": ["too short"]} adds "password:\n- too short\n\n", and other
                    // fields get their messages without a heading.
                    Hashtable error = (Hashtable)responseObject["error"];
                    string m = string.Empty;
                    foreach (DictionaryEntry pair in error)
                    {
                        ArrayList value = (ArrayList)pair.Value;
                        switch ((string)pair.Key)
                        {
                            case "username":
                                {
                                    m += "Никнейм:\n";
                                }
                                break;
                            case "password":
                                {
                                    m += "password:\n";
                                }
                                break;
                        }
                        foreach (var r in value)
                        {
                            m += "- " + (string)r + "\n";
                        }
                        m += "\n";
                    }
                    text_error.text += m;
                }
            }

            else
            {
                PlayerPrefs.SetString("name", (string)responseObject["username"]);
                PlayerPrefs.SetInt("id", (int)responseObject["id"]);
                PlayerPrefs.SetInt("x2", (int)responseObject["x2"]);
                PlayerPrefs.SetInt("x3", (int)responseObject["x3"]);
                // Setting enter to 1 lets LiderBoard.BtnLiderBoard load the table instead of
                // calling NoRegPlayer.
                PlayerPrefs.SetInt("enter", 1);
                GetComponent<EnDis>().Action();
                liders.BtnLiderBoard();
            }
        }
        );
        yield break;
    }
}
