/*
 * Picks a mode from the first argument. With basics or sequences it builds that sample and prints
 * its transform over five seconds. With anything else it plays the game, echoing each input line
 * and answering with Command's message, or with the screen when Command returns null.
 */
using System;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: plays the game from commands on standard input, or runs a DOTween sample.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "basics":
                    var basics = ExampleScene.BuildBasics();
                    Sample(() => $"cubeA {basics.cubeA.position}  cubeB {basics.cubeB.position}");
                    break;
                case "sequences":
                    var target = ExampleScene.BuildSequences().target;
                    Sample(() => $"position {target.position}  rotation {target.rotation.eulerAngles}  scale {target.localScale}");
                    break;
                default:
                    Play.Start();
                    Console.WriteLine(Play.Screen());
                    string line;
                    // Stops at end of input, when ReadLine returns null.
                    while ((line = Console.ReadLine()) != null)
                    {
                        Console.WriteLine("> " + line);
                        Console.WriteLine(Play.Command(line) ?? Play.Screen());
                    }
                    break;
            }
        }

        private static void Sample(Func<string> describe)
        {
            // Steps of 0.5 are exact in float, so time runs from 0.0 to 5.0 and prints 11 lines,
            // each followed by half a second of frames.
            for (var time = 0f; time <= 5; time += 0.5f)
            {
                Console.WriteLine($"{time:F1}s  {describe()}");
                Host.Frames(0.5f);
            }
        }
    }
}
