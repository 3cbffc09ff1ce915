/*
 * Drives the coin counter and the two upgrade buttons. Coins and the x2 and x3 prices are reread
 * from PlayerPrefs every frame, so writes made elsewhere, such as by the Instagram timers or
 * purchases, show up at once. Start loads each Instagram timer and Update advances them. Buying an
 * upgrade deducts its price, updates the score through the score manager, doubles the stored price
 * and sends the new values to the server with SetScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{
    public Instagram[] Leaders;
    public GameObject um2;
    public GameObject um3;
    public int coins;
    public int needum2;
    public int needum3;
    public Text coins_text;
    public Text need2;
    public Text need3;

    public void Start()
    {
        foreach (Instagram leader in Leaders)
        {
            leader.Load();
        }
    }

    void Update()
    {
        foreach (Instagram leader in Leaders)
        {
            leader.AddCoins();
        }
        if (Input.GetKey(KeyCode.Alpha1))
        {
            PlayerPrefs.DeleteAll();
        }
        coins = PlayerPrefs.GetInt("coins");

        // When the x2 or x3 key is missing, the value set in the Inspector is kept as the default.
        needum2 = PlayerPrefs.GetInt("x2", needum2);
        needum3 = PlayerPrefs.GetInt("x3", needum3);
        coins_text.text = "" + coins;
        // For example, 15000 shows as 15k and 2500000 as 2M, while 10000 itself is still shown in
        // full.
        if (coins > 10000)
        {
            coins_text.text = "" + coins / 1000 + "k";
        }
        if (coins > 1000000)
        {
            coins_text.text = "" + coins / 1000000 + "M";
        }
        // Integer division drops the remainder, so a price of 2500 reads 2k.
        need2.text = "" + needum2 / 1000+ "k";
        need3.text = "" + needum3 / 1000 + "k";
        // Each button is clickable only while the balance covers its price.
        if (coins >= needum2)
        {
            um2.GetComponentInChildren<Text>().color = Color.yellow;
            um2.GetComponent<Button>().enabled = true;
        }
        else
        {
            um2.GetComponentInChildren<Text>().color = Color.grey;
            um2.GetComponent<Button>().enabled = false;
        }
        if (coins >= needum3)
        {
            um3.GetComponentInChildren<Text>().color = Color.yellow;
            um3.GetComponent<Button>().enabled = true;
        }
        else
        {
            um3.GetComponentInChildren<Text>().color = Color.grey;
            um3.GetComponent<Button>().enabled = false;
        }
    }
    public void BtnUm2()
    {

        coins -= needum2;
        PlayerPrefs.SetInt("coins", coins);
        WellaZo.ScoreManager.Instance.Um2Score();
        WellaZo.ScoreManager.Instance.UpdateHighScore(WellaZo.ScoreManager.Instance.Score);
        // Each purchase doubles the next price, e.g. 1000 becomes 2000.
        PlayerPrefs.SetInt("x2",needum2 *2);
        SetScore.Instance.Set();
    }
    public void BtnUm3()
    {
        coins -= needum3;
        PlayerPrefs.SetInt("coins", coins);
        WellaZo.ScoreManager.Instance.Um3Score();
        WellaZo.ScoreManager.Instance.UpdateHighScore(WellaZo.ScoreManager.Instance.Score);
        PlayerPrefs.SetInt("x3", needum3 * 2);
        SetScore.Instance.Set();
    }
}
