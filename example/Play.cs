/*
 * Drives the built game from text. Start builds the scene and runs a frame. Command turns one line
 * into Host input, frames or a button click. Screen prints the scene name, every Text, the fuel
 * icons and the player's height.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// The player's side of the host: typed commands become taps, clicks and time.
    /// </summary>
    public static class Play
    {
        public const string Usage = "commands: tap | wait SECONDS | start | continue | nocontinue | pause | resume";

        public static void Start()
        {
            ExampleScene.Build();
            Host.Frame();
        }

        /// <summary>
        /// Returns what went wrong, or null.
        /// </summary>
        public static string Command(string line)
        {
            // Blank words are dropped; an empty line has no first word, falls to the default and
            // returns Usage.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "tap":
                    // Press and release land in separate frames, so one frame sees the button
                    // held.
                    Host.SetMouseButton(true);
                    Host.Frame();
                    Host.SetMouseButton(false);
                    Host.Frame();
                    return null;
                // Needs exactly one number in invariant format: wait 1.5 runs 1.5 seconds of
                // frames, while wait 1,5 or a bare wait returns Usage.
                case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                    Host.Frames(seconds);
                    return null;
                case "start":
                    return Click("StartButton");
                case "continue":
                    return Click("ContinueButton");
                case "nocontinue":
                    return Click("NoContinueButton");
                case "pause":
                case "resume":
                    Host.Pause(words[0] == "pause");
                    return null;
                default:
                    return Usage;
            }
        }

        private static string Click(string name)
        {
            // GameObject.Find only sees active objects, so a button on a hidden screen counts as
            // absent.
            var button = GameObject.Find(name)?.GetComponent<Button>();
            button?.onClick.Invoke();
            return button == null ? name + " is not on the screen" : null;
        }

        public static string Screen()
        {
            // The scene shown is that of the first controller whose DontClose is false, or Game
            // when none qualifies.
            var shown = Object.FindObjectsOfType<BaseController>().Where(c => !c.DontClose).Select(c => c.SceneName);
            var screen = new StringBuilder($"scene: {shown.DefaultIfEmpty(GameScene.Game).First()}\n");
            foreach (var text in Object.FindObjectsOfType<Text>())
            {
                screen.Append($"{text.name}: {text.text}\n");
            }
            var icons = Object.FindObjectsOfType<Image>().Where(i => i.name.StartsWith("FuelIcon")).ToList();
            if (icons.Count > 0)
            {
                // Lit icons are the white ones: three icons with two white print fuel: 2 lit, then
                // a # for each white icon and a . for the other.
                screen.Append($"fuel: {icons.Count(i => i.color == Color.white)} lit {string.Concat(icons.Select(i => i.color == Color.white ? '#' : '.'))}\n");
            }
            return screen.Append($"height: {GameObject.Find("Player").transform.position.y:F1}").ToString();
        }
    }
}
