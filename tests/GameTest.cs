using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using LuaInterface;
using UnityEngine;
using Xunit;

// LuaScriptMgr.Instance and the game's settings are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as Unity does, in a download folder of its own.
/// </summary>
public class GameTest
{
    protected string downloadPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public GameTest()
    {
        AssetFileManager.downloadPath = downloadPath;
        new GameObject("GameMain").AddComponent<GameMain>();
    }

    protected static object[] Lua(string chunk)
    {
        return LuaScriptMgr.Instance.DoString(chunk);
    }

    // A PNG of one colour; stb does not read the chunks' CRCs, so they are left 0.
    protected static byte[] Png(int width, int height, byte red)
    {
        MemoryStream pixels = new MemoryStream();
        using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
        {
            byte[] row = new byte[1 + width * 4];
            for (int x = 0; x < width; x++)
            {
                row[1 + x * 4] = red;
                row[4 + x * 4] = 255;
            }
            for (int y = 0; y < height; y++)
            {
                z.Write(row);
            }
        }
        byte[] header = new byte[13] { 0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0 };
        BinaryPrimitives.WriteInt32BigEndian(header, width);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        foreach (var (type, data) in new[] { ("IHDR", header), ("IDAT", pixels.ToArray()), ("IEND", new byte[0]) })
        {
            byte[] length = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(length, data.Length);
            png.Write(length);
            png.Write(System.Text.Encoding.ASCII.GetBytes(type));
            png.Write(data);
            png.Write(new byte[4]);
        }
        return png.ToArray();
    }

    protected void SavePicture(string atlas, string name, int width, int height, byte red)
    {
        Directory.CreateDirectory(Path.Combine(downloadPath, "atlas", atlas));
        File.WriteAllBytes(Path.Combine(downloadPath, "atlas", atlas, name + ".png"), Png(width, height, red));
    }
}
