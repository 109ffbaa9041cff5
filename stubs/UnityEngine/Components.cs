// Stand-in for Unity's built-in components. They hold their state; nothing is drawn or simulated, but for
// Physics2D.OverlapPointAll, which tests points against the active 2D colliders.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor;

        /// <summary>
        /// Gives the first active Camera found, whatever its tag or enabled state; Unity's
        /// Camera.main is the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)Engine.Find(typeof(Camera)); } }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            // This mapping treats the camera as orthographic and unrotated; Unity uses the
            // camera's full projection and rotation.
            float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
            return new Vector3((position.x - c.x) / w + 0.5f, (position.y - c.y) / h + 0.5f, position.z - c.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[2];
        public Vector3 GetPosition(int index) { return positions[index]; }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[particles] " + name);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[audio] " + name + (volume > 0 ? "" : " (silent)"));
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public bool simulated = true;
        public Vector2 velocity;
        /// <summary>
        /// The force is added straight to velocity, ignoring mass and time, whereas Unity's
        /// AddForce by default applies it over the physics step, scaled by mass.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force; }
    }

    public class HingeJoint2D : Behaviour { }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = (Vector2)transform.InverseTransformPoint(point) - offset;
            return Mathf.Abs(p.x) <= size.x / 2 && Mathf.Abs(p.y) <= size.y / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 s = transform.lossyScale;
            return Vector2.Distance(transform.TransformPoint(offset), point) <= radius * Math.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            var hits = new List<Collider2D>();
            foreach (Component c in Engine.components.ToArray())
                if (c is Collider2D collider && collider.isActiveAndEnabled && collider.OverlapPoint(point)) hits.Add(collider);
            return hits.ToArray();
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>
        /// ReadPixels ignores its arguments and copies nothing, unlike Unity, which reads screen
        /// pixels into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }

        /// <summary>A valid PNG of the texture's size, all pixels blank (nothing is drawn here).</summary>
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            Int(header, width);
            Int(header, height);
            header.Write(new byte[] { 8, 6, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 4]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Int(Stream s, long v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            data.CopyTo(body, 4);
            Int(s, data.Length);
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            Int(s, ~crc);
        }
    }
}
