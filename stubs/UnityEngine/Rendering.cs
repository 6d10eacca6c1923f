// Stand-in for Unity's engine: camera, screen, sprites and particles. Nothing is drawn; a renderer only
// knows whether its bounds lie in the main camera's view.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    /// <summary>
    /// A blank placeholder with a size.
    /// </summary>
    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(float width, float height)
        {
            bounds = new Bounds(Vector3.zero, new Vector3(width, height));
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public bool isVisible { get; private set; }

        internal virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        /// <summary>
        /// OnBecameInvisible goes to the object when its bounds leave the main camera's view.
        /// </summary>
        internal static void CheckVisibility()
        {
            var camera = Camera.main;
            if (camera == null) return;
            var view = camera.transform.position;
            var halfHeight = camera.orthographicSize;
            var halfWidth = halfHeight * Screen.width / Screen.height;
            foreach (var renderer in Object.FindObjectsOfType<Renderer>().Where(r => r.enabled))
            {
                var b = renderer.bounds;
                var visible = Math.Abs(b.center.x - view.x) < b.size.x / 2 + halfWidth && Math.Abs(b.center.y - view.y) < b.size.y / 2 + halfHeight;
                var left = renderer.isVisible && !visible;
                renderer.isVisible = visible;
                if (left) renderer.gameObject.SendAll("OnBecameInvisible");
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        internal override Bounds bounds
        {
            get
            {
                var size = sprite.bounds.size;
                var scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y));
            }
        }
    }

    /// <summary>
    /// Keeps its state and a particle count; nothing is drawn.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Emit(int count) => particleCount += count;

        public void Stop()
        {
            isPlaying = false;
            particleCount = 0;
        }
    }
}
