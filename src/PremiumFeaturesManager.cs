using UnityEngine;


public class PremiumFeaturesManager : MonoBehaviour
{
    [Header("Check to enable premium features (require EasyMobile plugin)")]
    public bool enablePremiumFeatures = true;

    public static PremiumFeaturesManager Instance{ get; private set; }

    /// <summary>
    /// The first instance persists across scene loads; any later copy destroys its whole
    /// GameObject, not just this component.
    /// </summary>
    void Awake()
    {
        // If there is an instance, and it's not me, delete myself.

        if (Instance){
            Destroy(this.gameObject);
        }
        else{ 
            PremiumFeaturesManager.Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
