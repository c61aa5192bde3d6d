// Stand-in for the Unity engine's renderer, camera, textures and effects. Nothing is drawn here:
// cameras, lights, meshes, materials and particle systems only hold what the scripts set, and a
// texture encodes as a blank PNG of its size.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        /// <summary>The active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        /// <summary>Nothing is drawn.</summary>
        public void Render() { }

        /// <summary>The ray of an orthographic camera of size 1 through a screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            float x = (position.x / Screen.width * 2 - 1) * aspect;
            float y = position.y / Screen.height * 2 - 1;
            Quaternion r = transform.rotation;
            Vector3 origin = transform.position + r * Vector3.right * x + r * Vector3.up * y;
            return new Ray(origin, transform.forward);
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public sealed class Light : Behaviour { }

    public sealed class ParticleSystem : Component { }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here, while Unity's Find gives null for a shader it does not
        /// know.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public sealed class Material : Object
    {
        public Shader shader;
    }

    public sealed class MeshRenderer : Component
    {
        [NonSerialized] Material own;

        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
    }

    public sealed class Mesh : Object { }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public sealed class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public sealed class Sprite : Object
    {
        /// <summary>
        /// The texture, rect and pivot are ignored, while Unity's sprite takes its area and pivot
        /// from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public sealed class RenderTexture : Texture
    {
        public static RenderTexture active;

        /// <summary>
        /// The depth is ignored here, while Unity uses it as the bit count of the depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum TextureFormat { RGB24 }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Format and mip chain are ignored here, while Unity lays out the pixels by them.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>There are no pixels to read: the texture stays blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>
        /// Does nothing: there are no pixels to send on, while Unity uploads the changed pixels.
        /// </summary>
        public void Apply() { }

        /// <summary>A valid PNG of the texture's size, every pixel black.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            MemoryStream header = new MemoryStream();
            WriteInt(header, width);
            WriteInt(header, height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + width * 3];
                for (int y = 0; y < height; y++) z.Write(row);
            }
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(Stream s, int v)
        {
            s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            data.CopyTo(body, 4);
            WriteInt(s, data.Length);
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            WriteInt(s, (int)~crc);
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Image : Behaviour
    {
        public Sprite sprite;
    }
}
