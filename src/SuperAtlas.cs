/*
 * Builds sprites at runtime from image files by copying small images into shared square page
 * textures and giving large ones a texture of their own. A lookup checks packed sprites, then
 * single sprites, then a file cache under AssetFileManager.downloadPath/atlas/name. If all of
 * these miss, FillSprite starts a download coroutine that tries url_1 and then url_2. Downloaded
 * bytes are written to that cache, packed, put on the Image and reported to an optional Lua
 * callback. Packing places images left to right in rows and starts a new row when the width runs
 * out and a new page when the height does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DaVikingCode.RectanglePacking;
using serv;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using LuaInterface;

public class SuperAtlas
{
    /// <summary>
    /// Side length in pixels of each square page; CreateAtlas overwrites this default.
    /// </summary>
    private int textureSize = 1024;
    private float pixelsPerUnit = 100;

    /// <summary>
    /// Sprites whose rects point into one of the shared pages in textureList.
    /// </summary>
    protected Dictionary<string, Sprite> mSprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// Sprites that each own their texture, used for images too large to pack; DestroySingle frees
    /// them one at a time.
    /// </summary>
    private Dictionary<string, Sprite> mSingleSprites = new Dictionary<string, Sprite>();

    private List<Texture2D> textureList = new List<Texture2D>();
    /// <summary>
    /// Download base URLs: url_1 is tried first, and url_2 is both the fallback and the marker of
    /// the last attempt.
    /// </summary>
    public static string url_1;
    public static string url_2;

    /// <summary>
    /// Images whose width or height reaches this value are not packed.
    /// </summary>
    private int maxSingleSize;

    public string name;

    public static SuperAtlas CreateAtlas(string name, int size, int maxSingleSize)
    {
        SuperAtlas atlas = new SuperAtlas();
        atlas.name = name;
        atlas.textureSize = size;
        atlas.maxSingleSize = maxSingleSize;

        // Clamping keeps packed images smaller than a page. With size 1024 and maxSingleSize 2048,
        // the limit becomes 1024, so a 1024-wide image goes single and every packed image fits in
        // one row.
        if (size < maxSingleSize)
        {
            atlas.maxSingleSize = size;
        }
        atlas.Init();
        return atlas;
    }

    public void Init()
    {
        // Calling Destroy first means a repeated Init frees the old pages and packed sprites
        // before a fresh page 0 is made.
        Destroy();
        Texture2D t = new Texture2D(textureSize, textureSize, TextureFormat.ARGB32, false);
        textureList.Add(t);
        curTexIndex = 0;
        t.name = name + "-" + curTexIndex;
        nextX = 0;
        nextY = 0;
    }

    #region Get相关接口
    /// <summary>
    /// Packing cursor: curTexIndex is the page being filled, nextX and nextY are the next free
    /// corner on it, and lineHeight is the tallest image in the current row.
    /// </summary>
    int curTexIndex = 0;
    int nextX = 0;
    int nextY = 0;
    int lineHeight = 0;

    /// <summary>
    /// Earlier pages stay in textureList because their sprites still point into them.
    /// </summary>
    private void AssignNewTex()
    {
        Texture2D t = new Texture2D(textureSize, textureSize, TextureFormat.ARGB32, false);
        curTexIndex++;
        t.name = name + "-" + curTexIndex;
        textureList.Add(t);
        nextX = 0;
        nextY = 0;
    }

    // 取得图集中Sprite
    public Sprite GetSprite(string spriteName)
    {
        Sprite sprite = null;
        mSprites.TryGetValue(spriteName, out sprite);

        if (sprite == null)
        {
            mSingleSprites.TryGetValue(spriteName, out sprite);
        }

        if (null == sprite)
        {
            // Not in memory: the cache file is tried, and the result is null if that file is
            // absent or is not an image.
            sprite = AddTextureToPack(spriteName + ".png");
        }

        return sprite;
    }

    private IntegerRectangle GetNextRect(int width,int height)
    {
        // The row is full: with size 1024, nextX 900 and width 200, 900 + 200 = 1100 > 1024, so
        // the cursor moves to the start of the next row.
        if (nextX + width > textureSize)
        {
            nextX = 0;
            nextY += lineHeight;
            lineHeight = 0;
        }

        // There is no room left in height on this page, so packing continues on a new page.
        if (nextY + height > textureSize)
        {
            AssignNewTex();
        }

        // The row takes the height of its tallest member so that the next row starts clear of it.
        if (height > lineHeight)
        {
            lineHeight = height;
        }

        IntegerRectangle rect = new IntegerRectangle(nextX, nextY, width, height);
        nextX += width;
        return rect;
    }
    
    // 添加材质到图集
    public Sprite AddTextureToPack(string file)
    {
        // Reads from the same folder RequestPic2 saves into; the sprite key is the file name
        // without its extension.
        string path = AssetFileManager.downloadPath + "/atlas/" + name + "/" + file;
        string writeName = Path.GetFileNameWithoutExtension(file);
        if (File.Exists(path))
        {
            byte[] bytes = File.ReadAllBytes(path);
            return AddTextureToPack(writeName,bytes);
        }

        return null;
    }

    private Sprite AddTextureToPack(string sname,byte[] bytes)
    {
        // A picture downloaded twice, as when two images miss it before the first download
        // finishes, keeps the sprite packed first.
        Sprite packed;
        if (mSprites.TryGetValue(sname, out packed) || mSingleSprites.TryGetValue(sname, out packed))
        {
            return packed;
        }

        // This 1x1 texture is a placeholder; LoadImage resizes it to the image's real size.
        Texture2D t = new Texture2D(1, 1);

        // Bytes that are no picture give no sprite.
        if (!t.LoadImage(bytes))
        {
            GameObject.Destroy(t);
            return null;
        }
        // For a large image, the loaded texture itself is wrapped in a sprite with a bottom-left
        // pivot instead of being copied.
        if (t.width >= maxSingleSize || t.height >= maxSingleSize)
        {
            mSingleSprites.Add(sname, Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0, 0),
                pixelsPerUnit));
            return mSingleSprites[sname];
        }

        IntegerRectangle rect = GetNextRect(t.width, t.height);
        Texture2D atlas = textureList[curTexIndex];
        // The pixels are copied into the page at the cursor rect, so the temporary texture is no
        // longer needed.
        atlas.SetPixels32(rect.x, rect.y, rect.width, rect.height,t.GetPixels32());
        GameObject.Destroy(t);

        // Uploads the changed page without building mipmaps; without this step the new pixels
        // would not appear.
        atlas.Apply(false);
        mSprites.Add(sname, Sprite.Create(atlas, new Rect(rect.x, rect.y, rect.width, rect.height), new Vector2(0, 0),
            pixelsPerUnit));
        return mSprites[sname];
    }

    public void DestroySingle(string spriteName)
    {
        Sprite sprite = null;
        mSingleSprites.TryGetValue(spriteName, out sprite);
        // Only single sprites with a live texture are freed here; packed sprites share page
        // textures.
        if (sprite && sprite.texture)
        {
            GameObject.Destroy(sprite.texture);
            mSingleSprites.Remove(spriteName);
        }
    }

    public void Destroy()
    {
        foreach (var t in textureList)
        {
            GameObject.Destroy(t);
        }

        // Packed sprites are cleared along with their pages because their rects point into the
        // destroyed textures.
        textureList.Clear();
        mSprites.Clear();
    }

    public void FillSprite(Image fillImage, string sname)
    {
        Sprite newSprite = GetSprite(sname);
        if (newSprite)
        {
            fillImage.sprite = newSprite;
        }
        else
        {
            // Not found anywhere: sname.png is downloaded in the background, and the Image keeps
            // its current sprite until the download succeeds.
            RequestPic(sname + ".png", fillImage, null);
        }
    }

    public void FillSprite(Image fillImage, string sname, string extName, LuaFunction callback)
    {
        Sprite newSprite = GetSprite(sname);
        if (newSprite)
        {
            fillImage.sprite = newSprite;
        }
        else
        {
            RequestPic(sname + "." + extName, fillImage, callback);
        }
    }

    public void RequestPic(string file, Image fillImage, LuaFunction callback)
    {
        // The coroutine runs on GameMain's instance because this plain class cannot start
        // coroutines; the first attempt uses url_1.
        GameMain.instance.StartCoroutine(RequestPic2(url_1, file, fillImage, callback));
    }

    IEnumerator RequestPic2(string downloadUrl, string file, Image fillImage, LuaFunction callback)
    {
        string url = downloadUrl + "/" + this.name + "/" + file;
        using UnityWebRequest req = UnityWebRequest.Get(url);
        yield return req.SendWebRequest();
        // Network failures and HTTP errors leave req.error set, so they take the else branch.
        if (req.isDone && req.downloadHandler.isDone && !req.isNetworkError && null == req.error)
        {
            byte[] bytes = req.downloadHandler.data;
            string savePath = AssetFileManager.downloadPath + "/atlas/" + this.name + "/";
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }

            savePath = savePath + file;
            bool needTryOther = false;
            try
            {
                // Saving first puts the bytes in the cache that AddTextureToPack(string) reads on
                // later lookups.
                File.WriteAllBytes(savePath, bytes);
            }
            catch (Exception)
            {
                // On url_2 there is no further fallback, so the callback gets the file and an
                // error text naming the atlas and file, and the coroutine ends.
                if (url_2 == downloadUrl)
                {
                    if (callback != null)
                    {
                        callback.Call(file, "保存文件失败:" + this.name + "/" + file);
                    }

                    yield break;
                }

                // On url_1, a failed save skips packing and the download is retried from url_2.
                needTryOther = true;
            }

            try
            {
                string writeName = Path.GetFileNameWithoutExtension(file);
                // After a failed save nothing is packed, and the null sends it on to url_2.
                Sprite sprite = needTryOther ? null : AddTextureToPack(writeName, bytes);
                if (sprite == null)
                {
                    throw new Exception("not a picture: " + file);
                }
                if (fillImage)
                {
                    fillImage.sprite = sprite;
                }

                if (callback != null)
                {
                    // Success passes an empty error string plus the sprite; failures pass only the
                    // file and a message.
                    callback.Call(file, "", sprite);
                }
            }
            catch (Exception)
            {
                if (url_2 == downloadUrl)
                {
                    if (callback != null)
                    {
                        callback.Call(file, "使用图片出错:" + this.name + "/" + file);
                    }

                    yield break;
                }

                needTryOther = true;
            }

            if (needTryOther)
            {
                // Yielding the nested coroutine makes this one resume only after the url_2 attempt
                // finishes.
                yield return RequestPic2(url_2, file, fillImage, callback);
            }
        }
        else
        {
            // If url_1 and url_2 are equal, the first failure is already treated as final.
            if (url_2 == downloadUrl)
            {
                // On the final failure, req.error is reported if it is set, and "-1" otherwise.
                if (!string.IsNullOrEmpty(req.error))
                {
                    if (callback != null)
                    {
                        callback.Call(file, req.error);
                    }

                    yield break;
                }

                if (callback != null)
                {
                    callback.Call(file, "-1");
                }

                yield break;
            }

            yield return RequestPic2(url_2, file, fillImage, callback);
            yield break;
        }
    }

    #endregion
}
