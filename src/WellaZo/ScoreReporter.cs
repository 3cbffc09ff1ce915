/*
 * Holds inspector settings for score reporting: a disable flag and the leaderboard name, which
 * defaults to Score.
 */
using UnityEngine;

namespace WellaZo
{
    public class ScoreReporter : MonoBehaviour
    {
        [Header("Check to disable automatic score reporting")]
        public bool disable;

        [Header("Name of the leaderboard to report score as declared with EasyMobile")]
        public string leaderboardName = "Score";
    }
}
