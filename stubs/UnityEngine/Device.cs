// Stand-in for the game engine's device side (UnityEngine.Screen, Texture2D, Application,
// AndroidJavaClass / AndroidJavaObject, WaitForEndOfFrame). Nothing is drawn here, so a screen
// read gives blank pixels; the Java bridge keeps what it is asked and prints what it starts.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class WaitForEndOfFrame { }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 360 in this stub, unlike Unity, which reports the actual screen or
        /// window size.
        /// </summary>
        public static int width => 640;
        public static int height => 360;
    }

    public static class Application
    {
        /// <summary>
        /// Always false in this stub, unlike Unity, where it is true while running inside the
        /// editor.
        /// </summary>
        public static bool isEditor => false;
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentDataPath")).FullName;
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which copies pixels from the screen into the
        /// texture. The texture therefore keeps the pixels it was created with.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var data = new MemoryStream();
            using (var deflate = new ZLibStream(data, CompressionLevel.Optimal, true))
                for (int row = 0; row < height; row++)
                {
                    deflate.WriteByte(0);
                    deflate.Write(pixels, row * width * 3, width * 3);
                }
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 2;
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var word = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(word, data.Length);
            png.Write(word);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            BinaryPrimitives.WriteUInt32BigEndian(word, ~crc);
            png.Write(word);
        }
    }

    public class AndroidJavaObject
    {
        readonly string className;
        readonly object[] args;
        readonly Dictionary<string, object> kept = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? className + "." + fieldName : (object)new AndroidJavaObject(className + "." + fieldName));

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className + "." + methodName, args);

        // A setter keeps its value under its own name, putExtra under the extra's key.
        public T Call<T>(string methodName, params object[] args)
        {
            kept[args.Length == 2 ? args[0].ToString() : methodName] = args.Last();
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args) => Debug.Log(this + "." + methodName + ": " + string.Join("; ", args));

        public override string ToString() => kept.Count == 0
            ? className + "(" + string.Join(", ", args) + ")"
            : className + " {" + string.Join(", ", kept.Select(k => k.Key + " = " + k.Value)) + "}";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
