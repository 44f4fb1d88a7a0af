/*
 * Keeps a played flag per game key in PlayerPrefs; a missing key reads as 0, so that game counts
 * as unplayed.
 */
using UnityEngine;

namespace Assets.Cards.Menu
{
    public class OneTimeController
    {
        internal bool IsPlayed(string game)
        {
            int played = PlayerPrefs.GetInt(game);
            return played == 1;
        }

        internal void GamePlayed(string game)
        {
            PlayerPrefs.SetInt(game, 1);
        }
    }
}
