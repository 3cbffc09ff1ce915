using UnityEngine;
using UnityEngine.Advertisements;
public class AdsReward : MonoBehaviour
{
    string gameId;

    private void Start ()
    {
        
        gameId = "YOUR_UNITY_ADS_GAME_ID";
        if (Advertisement.isSupported) // проверка на возможность использования рекламы
        {
            // The second argument false starts Unity Ads in production mode, not test mode.
            Advertisement.Initialize(gameId, false); // еcли есть возможность показывать рекламу , активируем , инициализируем 
        }

    }
    
}
