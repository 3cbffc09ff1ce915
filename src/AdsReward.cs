using UnityEngine;
using UnityEngine.Advertisements;
public class AdsReward : MonoBehaviour
{
    string rew_id;
    public AdsReward() { }

    private void Start ()
    {
        
        rew_id = "YOUR_UNITY_ADS_GAME_ID";
        if (Advertisement.isSupported) // проверка на возможность использования рекламы
        {
            Advertisement.Initialize(rew_id, false); // еcли есть возможность показывать рекламу , активируем , инициализируем 
        }

    }
    
}
