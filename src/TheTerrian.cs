/*
 * Swaps this object's sprite to sprite2 on request and carries a spring-ownership flag.
 */
using UnityEngine;

public class TheTerrian : MonoBehaviour {

    public Sprite sprite2;
    public bool isOwningASpring = true;

    public void ChangeColor()
    {
        GetComponent<SpriteRenderer>().sprite = sprite2;
    }
}
