/*
 * Shows the server's result table, or hands players who have not logged in to EnDis instead.
 * BtnLiderBoard checks the enter flag that Avtorisation and Registration set. LoadLiderBoard
 * clears the rows and sends a GET request. Its callback fills one row per entry, highlights rows
 * matching the stored name, shows the local name and high score, and swaps the board in for its
 * button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LiderBoard : MonoBehaviour
{
    public Text[] number_player;
    public Text[] numbers_levels;
    public Text n_self;
    public Text s_self;
    public GameObject liderboard;
    public GameObject btn_liderboard;
    string nameSelf;
    public string url = "http://203.0.113.10/v1/";
    public void BtnLiderBoard()
    {
        int enter = PlayerPrefs.GetInt("enter");
        nameSelf = PlayerPrefs.GetString("name");
        if (enter > 0)
        {
            LoadLiderBoard();
        }
        else
        {
            NoRegPlayer();
        }
    }


    public void LoadLiderBoard() 
    {
        int highscore = PlayerPrefs.GetInt("HIGHSCORE");
        


        // Rows are cleared before the request because the callback appends to them with +=.
        for (int i = 0; i < number_player.Length; i++)
        {
            number_player[i].text = string.Empty;
            numbers_levels[i].text = string.Empty;
        }
        UnityHTTP.Request httpRequest = new UnityHTTP.Request("get", url + "result_table");
        httpRequest.Send((request) =>
        {
            bool success = false;
            Hashtable responseObject =
            (Hashtable)JSON.JsonDecode(request.response.Text, ref success);
            if (!success) // проверка есть ли с сервера data
            {
                Debug.Log(request.response.Text); return;
            }
            ArrayList result_table = (ArrayList)responseObject["result_table"];
            int row = 0;
            // Entries fill rows in server order, so both Text arrays need at least as many slots
            // as result_table has entries.
            foreach (var r in result_table)
            {
                Hashtable value = (Hashtable)r;
                number_player[row].text += value["username"];
                numbers_levels[row].text += value["points"];
                row++;

            }
            liderboard.SetActive(true);
            btn_liderboard.SetActive(false);
            for (int i = 0; i < number_player.Length; i++)
            {
                if (number_player[i].text == nameSelf)
                {
                    number_player[i].color = Color.red;
                    numbers_levels[i].color = Color.red;
                }
            }

            // The own-score line uses the local HIGHSCORE read before the request, not a value
            // from the server.
            n_self.text = string.Empty + nameSelf;
            s_self.text = string.Empty + highscore;

            
            
        });


    }

    public void NoRegPlayer()
    {
        GetComponent<EnDis>().Action();
    }


}
