/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

namespace WellaZo
{
    public class AdDisplayer : MonoBehaviour
    {
       
    }
}
