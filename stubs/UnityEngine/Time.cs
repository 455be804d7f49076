// Stand-in for Unity's engine (UnityEngine): the game clock and the Invoke calls waiting on it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static double clock;
        static readonly List<(double due, MonoBehaviour target, string method)> pending = new List<(double, MonoBehaviour, string)>();

        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Schedule(MonoBehaviour target, string method, float delay)
        {
            pending.Add((clock + delay, target, method));
        }

        // For the host and tests: moves the clock on by some seconds (one frame of that length) and
        // runs, in order, each Invoke that falls due; one whose object was destroyed is dropped, as
        // in Unity.
        public static void Advance(float seconds)
        {
            double end = clock + seconds;
            deltaTime = seconds;
            while (pending.Any(p => p.due <= end))
            {
                var next = pending.Where(p => p.due <= end).OrderBy(p => p.due).First();
                pending.Remove(next);
                clock = next.due;
                if (next.target)
                {
                    Object.Call(next.target, next.method, new object[0]);
                }
            }
            clock = end;
        }
    }
}
