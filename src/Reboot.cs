/*
 * Gates a reset behind a code. Opening the panel requests a code from the server. Confirming with
 * a matching typed code stores fixed x2 and x3 values in PlayerPrefs and sends them, with the high
 * score, to the server. The request is asynchronous, so cod_server stays empty until the response
 * arrives, and a confirm before then shows the error text. Cancelling clears the fetched code, so
 * each opening needs a fresh request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityHTTP;
using UnityEngine.UI;


public class Reboot : MonoBehaviour
{
    public GameObject reboot;
    public InputField cod;
    public Text error_text;
    public string cod_server;
    public string url = "http://203.0.113.10/v1/";

    public void BtnReboot()
    {
        reboot.SetActive(true);
        GetCodWithServer();
    }

    public void BtnOk()
    {
        // An empty cod_server means no code has arrived or the panel was cancelled, so no input
        // can pass then.
        if(!string.IsNullOrEmpty(cod_server) && cod.text == cod_server)
        {
            Set();
            reboot.SetActive(false);
            Debug.Log(cod_server);
        }
        else
        {
            error_text.text = "Неверный код";
            // Clears the message two seconds later.
            StartCoroutine(CloseErrorText());
            Debug.Log(cod_server);
        }
    }


    public void BtnNo()
    {
        reboot.SetActive(false);
        cod_server = string.Empty;
    }

    IEnumerator CloseErrorText()
    {
        yield return new WaitForSeconds(2.0f);
        error_text.text = string.Empty;
    }

    public void GetCodWithServer()
    {
        Request req = new Request("get", url + "raffle/");
        req.Send((UnityHTTP.Request request) => {
            bool success = false;
            // If decoding fails, cod_server keeps its previous value.
            Hashtable jsonData = (Hashtable)JSON.JsonDecode(request.response.Text, ref success);
            if (success)
            {
                cod_server = (string)jsonData["url_organizer"];
            }
        });
    }


    public void Set()
    {
        // These writes come before the reads below, so the payload always carries these fixed
        // values and not earlier saved ones.
        PlayerPrefs.SetInt("x2", 1000);
        PlayerPrefs.SetInt("x3", 5000);

        int id = PlayerPrefs.GetInt("id");
        int x2 = PlayerPrefs.GetInt("x2");
        int x3 = PlayerPrefs.GetInt("x3");
        int count = PlayerPrefs.GetInt("HIGHSCORE");


        Hashtable formData = new Hashtable();
        formData["count"] = count;
        formData["x2"] = x2;
        formData["x3"] = x3;

       

        //формируем запрос
        Request req = new Request("patch", url  + "player/" + id, formData);
        req.Send((UnityHTTP.Request request) => {
            bool success = false;
             Debug.Log(request.response.Text);
            Hashtable jsonData = (Hashtable)JSON.JsonDecode(request.response.Text, ref success);
            
            if (!success)
            {
                Debug.Log(request.response.Text);
                return;
            }
            else
            {
                Debug.Log(request.response.Text);
            }
        });
        
    }

}
