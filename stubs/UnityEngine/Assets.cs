// Stand-in for the game engine's renderer, camera, textures and audio, not the engine itself:
// nothing is drawn and nothing is heard; a played sound is printed.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Component
    {
        public bool orthographic;
        public float orthographicSize;
        public RenderTexture targetTexture;

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which renders the camera's view into its
        /// target.
        /// </summary>
        public void Render()
        {
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Prints the clip's name instead of playing it, as Unity would.
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class RenderTexture : Object
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth)
        {
        }
    }

    /// <summary>
    /// A black RGB image of its size: nothing rendered here can be read into it.
    /// </summary>
    public class Texture2D : Object
    {
        int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Ignores its arguments here, so the texture stays black, unlike Unity, which copies
        /// pixels from the active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                // Each row is its filter byte 0 and then width black pixels.
                zlib.Write(new byte[height * (1 + width * 3)]);
            }
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 2;
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
            data.CopyTo(body, 4);
            byte[] number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(body);
            BinaryPrimitives.WriteUInt32BigEndian(number, Crc(body));
            png.Write(number);
        }

        static uint Crc(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
