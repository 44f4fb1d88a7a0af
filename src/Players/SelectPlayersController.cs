/*
 * Holds the chosen player count and moves names between PlayerPrefs, the shared PlayersModel list
 * and the name labels. SetPlayers must run first, because it rebuilds the list that
 * SetPlayersNames and SavePlayer index into.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Cards.Players;

namespace Assets.Cards.Players
{
public class SelectPlayersController {

    /// <summary>
    /// Copy of the count, used as the bound of the loops below.
    /// </summary>
    private int maxPlayers;


    internal void SetPlayers(int players)
    {
        maxPlayers = players;
        PlayersModel.TotalPlayers = players;
        LoadPlayersNames();
    }


    private void LoadPlayersNames()
    {
        // Cleared first so that a second count selection starts from scratch instead of appending.
        PlayersModel.playersNameList.Clear();

        for (int i = 0; i < maxPlayers; i++)
        {
            if (PlayerPrefs.HasKey("player" + i))
            {
                PlayersModel.playersNameList.Add(PlayerPrefs.GetString("player" + i));
            }
            else
            {
                // The default for an unsaved slot is 1-based, so slot 0 becomes "player 1".
                PlayersModel.playersNameList.Add("player " + (i + 1));
            }
        }

    }

    public void SetPlayersNames(List<tk2dTextMesh> playersLabel)
    {
        // playersLabel must have at least maxPlayers entries.
        for (int i = 0; i < maxPlayers; i++)
        {
            playersLabel[i].text = PlayersModel.playersNameList[i];
        }
    }

    public void SavePlayer(string text, int player)
    {
        // player must be below the count passed to SetPlayers, since the list holds exactly that
        // many names.
        PlayersModel.playersNameList[player] = text;
        // Saves the name under the 0-based key that LoadPlayersNames reads, so the name is
        // remembered between sessions.
        PlayerPrefs.SetString("player"+ player.ToString(), text);
    }

    
}

}
