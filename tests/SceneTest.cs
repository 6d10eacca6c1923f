/*
 * Gives each test a fresh environment. The constructor clears the host, deletes the temporary
 * prefs file and points PLAYERPREFS_PATH at it, resets MobileAds.NoFill and sends Console output
 * into a StringWriter that Log exposes. Dispose puts the console back, clears the host again and
 * deletes the file. The console, environment variable and host are shared by the whole process, so
 * the assembly attribute runs tests one at a time.
 */
using System;
using System.IO;
using Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts from a clean scene, its own saved data and a console it reads.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter log = new StringWriter();
        private readonly string prefs = Path.GetTempFileName();

        protected SceneTest()
        {
            Host.Clear();
            // GetTempFileName creates an empty file, so it is deleted to make each test start with
            // no saved prefs.
            File.Delete(prefs);
            Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
            MobileAds.NoFill = false;
            Console.SetOut(log);
        }

        protected string Log => log.ToString();
        protected string SavedPrefs => File.ReadAllText(prefs);
        protected static GameObject Player => GameObject.Find("Player");

        protected static void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                // Any command that returns something other than null fails the test, and the
                // assertion shows the returned value.
                Assert.Null(Play.Command(command));
            }
        }

        protected static string TextOf(string name) => GameObject.Find(name)?.GetComponent<Text>().text;

        protected static void WaitFor(Func<bool> condition)
        {
            // The condition is checked before each frame, so a condition that is already true
            // advances no frames, and 600 frames without success fail the test.
            for (var frame = 0; !condition(); frame++)
            {
                Assert.True(frame < 600, "not within ten seconds");
                Host.Frame();
            }
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Host.Clear();
            File.Delete(prefs);
        }
    }
}
