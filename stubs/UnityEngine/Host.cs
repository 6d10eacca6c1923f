// Stand-in for Unity's player loop: the entry points with which the start and the tests play the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Object> destroyQueue = new List<Object>();

        private static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        private static List<MonoBehaviour> Running() => GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList();

        /// <summary>
        /// One frame: Start where due, physics, Update, visibility, then the frame's Destroy calls.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> due;
            while ((due = Running().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (var behaviour in due.Where(b => !b.started && Runs(b)))
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            Physics2D.Step(deltaTime);
            foreach (var behaviour in Running().Where(b => b.started))
            {
                if (Runs(behaviour)) behaviour.Send("Update");
            }
            Renderer.CheckVisibility();
            foreach (var obj in destroyQueue.ToList())
            {
                if (obj is GameObject go) go.Remove();
                else if (!obj.destroyed) ((Component)obj).Remove();
            }
            destroyQueue.Clear();
        }

        public static void Frames(float seconds, float deltaTime = 1f / 60)
        {
            for (var i = 0; i < (int)System.Math.Round(seconds / deltaTime); i++) Frame(deltaTime);
        }

        public static void SetMouseButton(bool down) => Input.mouseButton = down;

        public static void Pause(bool paused)
        {
            foreach (var behaviour in Running()) behaviour.Send("OnApplicationPause", paused);
        }

        /// <summary>
        /// Destroys every object, assets made at run time included, so the next scene starts clean.
        /// </summary>
        public static void Clear()
        {
            GameObject.all.ToList().ForEach(g => g.Remove());
            ScriptableObject.all.ForEach(s => s.destroyed = true);
            ScriptableObject.all.Clear();
            destroyQueue.Clear();
            Physics2D.Clear();
            Input.mouseButton = false;
            Time.time = 0;
        }
    }
}
