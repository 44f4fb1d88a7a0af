using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the game through the example's host, as a person would with its typed commands, and
    /// reads what the screen shows. An exception logged by the game fails the test.
    /// </summary>
    static class Game
    {
        public static readonly List<string> Logs = new List<string>();
        static readonly List<string> exceptions = new List<string>();

        static Game()
        {
            Application.logMessageReceived += (message, stackTrace, type) =>
            {
                (type == LogType.Exception ? exceptions : Logs).Add(message);
            };
        }

        public static void Start(string scene = "Loading")
        {
            PlayerPrefs.DeleteAll();
            Logs.Clear();
            exceptions.Clear();
            Host.Start(scene);
        }

        /// <summary>
        /// Runs the commands; gives what they said, such as "nothing to tap".
        /// </summary>
        public static string Do(params string[] commands)
        {
            string said = string.Concat(commands.Select(Host.Run));
            Assert.Empty(exceptions);
            return said;
        }

        /// <summary>
        /// The first object shown, or also hidden, whose path ends with the name.
        /// </summary>
        public static GameObject Shown(string name, bool hidden = false)
        {
            return Engine.Objects.FirstOrDefault(o => (hidden || o.activeInHierarchy) && Host.IsNamed(o, name));
        }

        public static string Text(string name)
        {
            return Shown(name)?.GetComponent<tk2dTextMesh>().text;
        }

        public static int Sprite(string name)
        {
            return Shown(name).GetComponent<tk2dSprite>().spriteId;
        }

        public static bool FaceDown(string name)
        {
            return Host.IsFaceDown(Shown(name));
        }

        /// <summary>
        /// The rank of a card's sprite frame, ace as 14.
        /// </summary>
        public static int Rank(int frame)
        {
            return frame % 13 == 0 ? 14 : frame % 13 + 1;
        }

        public static bool IsRed(int frame)
        {
            return frame >= 26;
        }

        public static bool Playing(string source)
        {
            return Shown("AudioView/" + source).GetComponent<AudioSource>().isPlaying;
        }

        /// <summary>
        /// From Home, with the given number of players, into the menu.
        /// </summary>
        public static void ToMenu(int players)
        {
            Do("tap menuButton", "tap " + players, "tap next");
        }
    }
}
