/*
 * Holds inspector data only: achievement names paired with the score that unlocks each, plus a
 * flag to disable automatic unlocking.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WellaZo
{
    public class AchievementUnlocker : MonoBehaviour
    {
        [System.Serializable]
        public struct ScoreAchievement
        {
            public string achievementName;
            public int scoreToUnlock;
        }

        [Header("Check to disable automatic achievement unlocking")]
        public bool disable;

        [Header("List of achievements to unlock")]
        public ScoreAchievement[] achievements;
    }
}
