using System.Collections.Generic;
using UnityEngine;

public class SelectCharacter : MonoBehaviour
{
    public List<Sprite> sprites;

    [HideInInspector]public int index;
    
    // Start is called before the first frame update
    void Start()
    {
        index = CharacterManager.Instance.index;
    }

    // Update is called once per frame
    void Update()
    {
         // This runs before wrapping, so the manager can hold an out-of-range index for one frame.
         CharacterManager.Instance.index = index;


        // With 3 sprites, -1 becomes 2 and 3 becomes 0; an empty list still throws below.
        if (index < 0)
        {
            index = sprites.Count - 1;
        }
        if (index >= sprites.Count)
        {
            index = 0;
        }
        GetComponent<SpriteRenderer>().sprite = sprites[index];
             CharacterManager.Instance.character = sprites[index];
    }
    
}
