using System.Collections.Generic;
using UnityEngine;

namespace ZMB.Utils
{
    public static class ListHelpers
    {
        /// <summary>
        /// Shuffles the list in place (Fisher-Yates), so every order is equally likely.
        /// </summary>
        public static void RandomizeList<T>(ref List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = Random.Range(0, i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}
