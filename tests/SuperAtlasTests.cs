/*
 * Packs pictures from the download folder into shared atlas pages and downloads missing ones over
 * HTTP, checked against a local HttpListener that serves byte arrays by request path. Each picture
 * is a PNG of one red value, so Pixel can tell which picture a sprite shows. The download URLs are
 * static on SuperAtlas, so each download test sets the ones it relies on. The server loop runs on
 * a pool task until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SuperAtlasTests : GameTest, IDisposable
{
    // What the test server answers, by path; other paths get 404.
    Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();
    HttpListener server = new HttpListener();
    string serverUrl = "http://127.0.0.1:" + FreePort();

    /// <summary>
    /// Binding port 0 lets the OS pick a free port. The listener is stopped at once so the
    /// HttpListener can take that port. A second call yields a port nothing listens on, which is
    /// used for a refused connection.
    /// </summary>
    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public SuperAtlasTests()
    {
        server.Prefixes.Add(serverUrl + "/");
        server.Start();
        Task.Run(async () =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context = await server.GetContextAsync();
                byte[] body;
                // Paths are matched exactly, so an entry like /two/icons/gem.png answers only the
                // base URL followed by the atlas folder and the file name.
                if (served.TryGetValue(context.Request.Url.AbsolutePath, out body))
                    context.Response.OutputStream.Write(body);
                else
                    context.Response.StatusCode = 404;
                // Closing the response ends it. A 404 reply carries only its status, with no body
                // written.
                context.Response.Close();
            }
        });
        // OnPicture keeps the callback's arguments in the global got, which the tests read back as
        // name, error text and sprite.
        Lua("function OnPicture(...) got = {...} end");
    }

    public void Dispose()
    {
        server.Close();
    }

    Color32 Pixel(Sprite sprite)
    {
        // Texture pixels are stored row by row, so the sprite's origin pixel is at y times width
        // plus x. For b at (30, 0) on a 64-wide page that is index 30.
        return sprite.texture.GetPixels32()[(int)sprite.rect.y * sprite.texture.width + (int)sprite.rect.x];
    }

    [Fact]
    public void GetSpritePacksLocalPicturesAndDestroyFreesThem()
    {
        SavePicture("icons", "a", 30, 20, 10);
        SavePicture("icons", "b", 20, 10, 20);
        SavePicture("icons", "big", 50, 5, 30);
        // With page size 64 and single limit 50, a at (0, 0) fills 30 columns, so b fits beside it
        // at x 30 on the same texture.
        SuperAtlas atlas = SuperAtlas.CreateAtlas("icons", 64, 50);
        Sprite a = atlas.GetSprite("a");
        Sprite b = atlas.GetSprite("b");
        Sprite big = atlas.GetSprite("big");
        Assert.Equal(new Rect(30, 0, 20, 10), b.rect);
        Assert.Same(a.texture, b.texture);
        Assert.Equal(20, Pixel(b).r);
        // A second request for the same name returns the cached sprite, not a new one.
        Assert.Same(b, atlas.GetSprite("b"));
        Assert.Equal(new Rect(0, 0, 50, 5), big.rect);
        Assert.Null(atlas.GetSprite("none"));
        atlas.DestroySingle("big");
        // Destroyed Unity objects convert to false, which is how these asserts see a freed
        // texture.
        Assert.False(big.texture);
        atlas.Destroy();
        Assert.False(a.texture);
    }

    [Fact]
    public void PackingWrapsRowsStartsPagesAndKeepsLargePicturesSingle()
    {
        SavePicture("p", "a", 40, 10, 1);
        SavePicture("p", "b", 30, 20, 2);
        SavePicture("p", "c", 30, 44, 3);
        SavePicture("p", "d", 20, 40, 4);
        SavePicture("p", "wide", 64, 1, 5);
        SavePicture("p", "square", 63, 63, 6);
        // maxSingleSize 100 is clamped to the page size 64.
        SuperAtlas atlas = SuperAtlas.CreateAtlas("p", 64, 100);
        // a takes (0, 0) with row height 10. b would end at x 70, past 64, so it starts a new row
        // at y 10. c fits beside it at x 30 and ends at y 54.
        atlas.GetSprite("a");
        Assert.Equal(new Rect(0, 10, 30, 20), atlas.GetSprite("b").rect);
        Assert.Equal(new Rect(30, 10, 30, 44), atlas.GetSprite("c").rect);
        // d would end at x 80. A new row at y 54 (10 plus the tallest, 44) would end at y 94, so d
        // opens page p-1 at its origin.
        Sprite d = atlas.GetSprite("d");
        Assert.Equal("p-1", d.texture.name);
        Assert.Equal(new Rect(0, 0, 20, 40), d.rect);
        Assert.Equal(4, Pixel(d).r);
        // wide is as wide as the clamped limit, so it gets a texture of its own, only one pixel
        // high, rather than a page.
        Assert.Equal(1, atlas.GetSprite("wide").texture.height);
        // square would need a new row at y 40 under d, ending at 103, so it opens page p-2.
        Assert.Equal("p-2", atlas.GetSprite("square").texture.name);
    }

    [Fact]
    public void FillSpriteDownloadsWhatIsMissingAndCallsLuaBack()
    {
        served["/icons/gem.png"] = Png(8, 8, 7);
        SuperAtlas.url_1 = serverUrl;
        SuperAtlas atlas = SuperAtlas.CreateAtlas("icons", 64, 50);
        Image image = new GameObject("image").AddComponent<Image>();
        // The asserts follow the call directly, so the download and callback are expected to
        // finish before FillSprite returns. The callback receives the file name with its
        // extension, an empty error and the sprite.
        atlas.FillSprite(image, "gem", "png", LuaScriptMgr.Instance.GetLuaFunction("OnPicture"));
        object[] got = Lua("return got[1], got[2], got[3]");
        Assert.Equal(new object[] { "gem.png", "" }, new[] { got[0], got[1] });
        Assert.Same(image.sprite, got[2]);
        Assert.Equal(7, Pixel(image.sprite).r);
        // The download is written into the same folder that local pictures are read from.
        Assert.True(File.Exists(Path.Combine(downloadPath, "atlas", "icons", "gem.png")));
        Image other = new GameObject("other").AddComponent<Image>();
        // Without a callback, the already loaded sprite is handed to the second image.
        atlas.FillSprite(other, "gem");
        Assert.Same(image.sprite, other.sprite);
        // A second download, as when two images miss gem before the first one finishes.
        Image late = new GameObject("late").AddComponent<Image>();
        // RequestPic takes the name with its extension. It must still hand over the loaded sprite
        // and report no error.
        atlas.RequestPic("gem.png", late, LuaScriptMgr.Instance.GetLuaFunction("OnPicture"));
        Assert.Same(image.sprite, late.sprite);
        Assert.Equal("", Lua("return got[2]")[0]);
    }

    [Theory]
    [InlineData("refused")]
    [InlineData("404")]
    [InlineData("no picture")]
    public void FillSpriteTriesUrl2WhenUrl1Fails(string url1Fault)
    {
        // A refused connection, a 404 and a body that is not a PNG must each count as a failure of
        // url_1.
        SuperAtlas.url_1 = url1Fault == "refused" ? "http://127.0.0.1:" + FreePort() : serverUrl + "/one";
        SuperAtlas.url_2 = serverUrl + "/two";
        if (url1Fault == "no picture")
            served["/one/icons/gem.png"] = new byte[] { 1, 2, 3 };
        served["/two/icons/gem.png"] = Png(8, 8, 9);
        Image image = new GameObject("image").AddComponent<Image>();
        SuperAtlas.CreateAtlas("icons", 64, 50).FillSprite(image, "gem", "png", LuaScriptMgr.Instance.GetLuaFunction("OnPicture"));
        Assert.Equal(9, Pixel(image.sprite).r);
        Assert.Equal("", Lua("return got[2]")[0]);
    }

    [Fact]
    public void FillSpriteReportsUrl2sErrorAndKeepsTheImage()
    {
        SuperAtlas.url_1 = serverUrl + "/one";
        SuperAtlas.url_2 = serverUrl + "/two";
        Image image = new GameObject("image").AddComponent<Image>();
        Sprite before = image.sprite = new Sprite();
        SuperAtlas.CreateAtlas("icons", 64, 50).FillSprite(image, "gem", "png", LuaScriptMgr.Instance.GetLuaFunction("OnPicture"));
        // When url_2 fails as well, the error is url_2's status line and the sprite argument is
        // nil.
        Assert.Equal(new object[] { "gem.png", "HTTP/1.1 404 Not Found", null }, Lua("return got[1], got[2], got[3]"));
        // A failed fill leaves the image's earlier sprite in place.
        Assert.Same(before, image.sprite);
    }
}
