/*
 * Runs a per-button cooldown timer that pays 100 coins once key_sec seconds have passed, then
 * waits for a tap before restarting. Load turns the time saved under PlayerPrefsKey into elapsed
 * seconds. CoinsManager calls AddCoins every frame to advance the timer and fill the bar.
 * GoInstagram restarts the timer and opens a profile URL built from niknaime, but only when the
 * timer is full.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class Instagram : MonoBehaviour
{
    public static Instagram Instance;
    public bool pause = false;
    public Image bar;
    public int key_sec;
    public string PlayerPrefsKey;
    private float current_sec;
    private bool full;
    public Text niknaime;
    
    public GameObject part100;
    public GameObject coldIm;
    public void Awake()
    {
        Instance = this;
    }

    void Start ()
    {
        
    }

    public void AddCoins()
    {
        if (!full)
        {
            current_sec += Time.deltaTime;
            if (current_sec >= key_sec)
            {
                full = true;
                int coin = 100;
                int coinsnow = PlayerPrefs.GetInt("coins");
                PlayerPrefs.SetInt("coins",coinsnow + coin);

                    // Toggling part100 off and on restarts it even if it is still active from an
                    // earlier payout; DisableParticle hides both objects a second later.
                    coldIm.SetActive(true);
                part100.SetActive(false);
                part100.SetActive(true);
                Invoke("DisableParticle", 1f);
            }
        }
        bar.fillAmount = current_sec / key_sec;
    }
    public void DisableParticle()
    {
        coldIm.SetActive(false);
        part100.SetActive(false);
    }
  
    public void Load()
    {
        if (!PlayerPrefs.HasKey(PlayerPrefsKey))
        {
            // On the first run the current time is stored, so elapsed time starts at zero.
            PlayerPrefs.SetString(PlayerPrefsKey, DateTime.Now.ToString());
        }
        
        current_sec =  (float)(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString(PlayerPrefsKey, DateTime.Now.ToString()))).TotalSeconds;
        if (current_sec > key_sec)
        {
            full = true;
        }
    }

    public void GoInstagram()
    {
        string profileUrl = "https://www.instagram.com/" + niknaime.text + "/";
        bar.fillAmount = 0;
        if (full)
        {
           
            current_sec = 0;
            PlayerPrefs.SetString(PlayerPrefsKey,DateTime.Now.ToString());
            full = false;
            Application.OpenURL(profileUrl);
        }
    }

    public void OnEnable()
    {
        Load();
    }
}
