using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Runs the typed commands: tap NAME, type TEXT, key K, wait S and look. Each runs at least one
    /// frame; what a command has to say comes back as text.
    /// </summary>
    public static class Host
    {
        public static void Start(string scene)
        {
            Scenes.Register();
            Engine.Start(scene);
            Engine.Frame();
        }

        public static string Run(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            string said = string.Empty;
            string scene = Engine.SceneName;
            switch (words[0])
            {
                case "":
                    break;
                case "tap":
                    Engine.Frame(() => said = Tap(argument));
                    break;
                case "type":
                    Engine.Frame(() => said = Type(argument));
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(argument, true));
                    Engine.Frame();
                    break;
                case "wait":
                    Engine.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "look":
                    Engine.Frame();
                    said = Look();
                    break;
                default:
                    said = "unknown command: " + line + "\n";
                    break;
            }
            if (Engine.SceneName != scene)
            {
                // The scene a command leads to starts, as it would under the player's finger.
                Engine.Frame();
            }
            return said;
        }

        /// <summary>
        /// Touches the first item whose path ends with the name and that can be touched.
        /// </summary>
        static string Tap(string name)
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                tk2dUIItem item = gameObject.GetComponent<tk2dUIItem>();
                if (item != null && IsNamed(gameObject, name) && item.Tap())
                {
                    return string.Empty;
                }
            }
            return "nothing to tap: " + name + "\n";
        }

        static string Type(string text)
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                tk2dUITextInput input = gameObject.GetComponent<tk2dUITextInput>();
                if (input != null && gameObject.activeInHierarchy)
                {
                    input.Text = text;
                    return string.Empty;
                }
            }
            return "no text input to type in\n";
        }

        /// <summary>
        /// The scene, then each active text, sprite (id, face down, colour where not white) and
        /// input, and each audio source playing.
        /// </summary>
        public static string Look()
        {
            StringBuilder screen = new StringBuilder("scene " + Engine.SceneName + "\n");
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (!gameObject.activeInHierarchy)
                {
                    continue;
                }
                string path = PathOf(gameObject);
                tk2dTextMesh text = gameObject.GetComponent<tk2dTextMesh>();
                if (text != null && text.text.Length > 0)
                {
                    screen.Append("text " + path + ": " + text.text + "\n");
                }
                tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
                if (sprite != null)
                {
                    screen.Append("sprite " + path + ": " + sprite.spriteId);
                    screen.Append(IsFaceDown(gameObject) ? " face down" : string.Empty);
                    screen.Append(sprite.color.Equals(Color.white) ? string.Empty : " colour " + sprite.color);
                    screen.Append("\n");
                }
                tk2dUITextInput input = gameObject.GetComponent<tk2dUITextInput>();
                if (input != null)
                {
                    screen.Append("input " + path + ": " + input.Text + "\n");
                }
                AudioSource audio = gameObject.GetComponent<AudioSource>();
                if (audio != null && audio.isPlaying)
                {
                    screen.Append("playing " + path + "\n");
                }
            }
            return screen.ToString();
        }

        /// <summary>
        /// Whether the object's path ends with the name, a part of a path or more.
        /// </summary>
        public static bool IsNamed(GameObject gameObject, string name)
        {
            return ("/" + PathOf(gameObject)).EndsWith("/" + name);
        }

        /// <summary>
        /// Turned over about Y, so its back shows.
        /// </summary>
        public static bool IsFaceDown(GameObject gameObject)
        {
            float angle = ((gameObject.transform.rotation.eulerAngles.y % 360) + 360) % 360;
            return angle > 90 && angle < 270;
        }

        public static string PathOf(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return parent == null ? gameObject.name : PathOf(parent.gameObject) + "/" + gameObject.name;
        }
    }
}
