/*
 * Keeps one persistent holder of the chosen character sprite and index. The first instance
 * survives scene loads, and any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour
{
    public static CharacterManager Instance;
    public Sprite character;
    [HideInInspector]
    public int index;

    private void Awake()
    {
        if (Instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
