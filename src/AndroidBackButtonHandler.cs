/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButtonHandler : MonoBehaviour
{
    
}
