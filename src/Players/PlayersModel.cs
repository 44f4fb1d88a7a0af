/*
 * Static state shared between the player-setup and game scenes: the chosen player count, the names
 * list and a sprite id lookup per player.
 */
using Assets.Cards.Players;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Cards.Players
{

public class PlayersModel {

    private static int[] spritePlayerIndex = new int[6] {23,26,24,32,27,30 };

    public static int TotalPlayers;

    public static List<string> playersNameList = new List<string>();


    /// <summary>
    /// currentPlayer indexes a table of six entries, so it must be from 0 to 5.
    /// </summary>
    internal static int GetSpriteid(int currentPlayer)
    {
        return spritePlayerIndex[currentPlayer];
    }
}

}
