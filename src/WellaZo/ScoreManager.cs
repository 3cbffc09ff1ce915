/*
 * Holds one Score, reached through the static Instance that the last ScoreManager to run Awake
 * sets; Reset, doubling and tripling change it, and UpdateHighScore saves HIGHSCORE only above the
 * stored value, which counts as 0 when missing.
 */
using UnityEngine;

namespace WellaZo
{
    public class ScoreManager : MonoBehaviour
    {
        public static ScoreManager Instance { get; private set; }

        public int Score;

        void Awake()
        {
            Instance = this;
        }

        public void Reset()
        {
            Score = 0;
        }

        public void Um2Score()
        {
            Score *= 2;
        }

        public void Um3Score()
        {
            Score *= 3;
        }

        public void UpdateHighScore(int newScore)
        {
            if (newScore > PlayerPrefs.GetInt("HIGHSCORE"))
                PlayerPrefs.SetInt("HIGHSCORE", newScore);
        }
    }
}
