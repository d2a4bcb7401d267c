// A stand-in for the Unity engine: the components that the scripts use. Sound and animation are
// logged, not played; physics is only a body's velocity and the boxes that Linecast checks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public void Play()
        {
            Debug.Log(gameObject.name + ": sound " + Array.IndexOf(GetComponents<AudioSource>(), this));
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
            Debug.Log(gameObject.name + ": trigger " + name);
        }

        public void Play(string stateName)
        {
            Debug.Log(gameObject.name + ": animation " + stateName);
        }
    }

    /// <summary>
    /// Each frame when time runs, its object moves by velocity over the step. No gravity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>
    /// A box of the given size, centred on its transform.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size;
    }

    public static class Physics2D
    {
        /// <summary>
        /// True when the segment crosses the box of a collider on a layer in the mask.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
        {
            return Engine.objects.Where(o => (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.GetComponents<Collider2D>()).Any(box => Crosses(box, start, end));
        }

        static bool Crosses(Collider2D box, Vector2 start, Vector2 end)
        {
            Vector2 centre = box.transform.position;
            float[] from = { start.x, start.y };
            float[] to = { end.x, end.y };
            float[] low = { centre.x - box.size.x / 2, centre.y - box.size.y / 2 };
            float[] high = { centre.x + box.size.x / 2, centre.y + box.size.y / 2 };
            float enter = 0;
            float leave = 1;

            // Clips the segment to the box along each axis in turn.
            for (int axis = 0; axis < 2; axis++)
            {
                float d = to[axis] - from[axis];

                if (d == 0)
                {
                    if (from[axis] < low[axis] || from[axis] > high[axis])
                    {
                        return false;
                    }
                    continue;
                }

                float a = (low[axis] - from[axis]) / d;
                float b = (high[axis] - from[axis]) / d;
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }

            return enter <= leave;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string>();

        /// <summary>
        /// Gives each name one fixed number, from 8 up as Unity's own layers.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }

            return 8 + names.IndexOf(layerName);
        }
    }
}
