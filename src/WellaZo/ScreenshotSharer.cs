/*
 * Holds inspector settings for sharing: a message template with placeholders for the score and app
 * name, and the file name for the screenshot.
 */
using UnityEngine;

namespace WellaZo
{
    public class ScreenshotSharer : MonoBehaviour
    {
        [Header("Sharing Config")]
        [Tooltip("Any instances of [score] will be replaced by the actual score achieved in the last game, [AppName] will be replaced by the app name declared in AppInfo")]
        [TextArea(3, 3)]
        public string shareMessage = "Awesome! I've just scored [score] in [AppName]! [#AppName]";
        public string screenshotFilename = "screenshot.png";
    }
}
