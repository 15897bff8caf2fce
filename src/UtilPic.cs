using System.Collections.Generic;
using UnityEngine;

namespace WW
{
    /// <summary>
    /// Picture and prefab helpers, bound to Lua as UtilPic.
    /// </summary>
    public class UtilPic
    {
        // The atlases made on first use, by name.
        private static Dictionary<string, SuperAtlas> atlases = new Dictionary<string, SuperAtlas>();

        /// <summary>
        /// atlasSprite is "<atlas>/<sprite>", as the pictures lie under
        /// AssetFileManager.downloadPath/atlas/. Null where the picture is not there.
        /// </summary>
        public static Sprite GetGUISpriteByAtlas(string atlasSprite)
        {
            int slash = atlasSprite.IndexOf('/');
            string atlasName = atlasSprite.Substring(0, slash);
            SuperAtlas atlas;
            if (!atlases.TryGetValue(atlasName, out atlas))
            {
                atlas = SuperAtlas.CreateAtlas(atlasName, 1024, 512);
                atlases.Add(atlasName, atlas);
            }
            return atlas.GetSprite(atlasSprite.Substring(slash + 1));
        }

        public static void UnloadSprite()
        {
            foreach (SuperAtlas atlas in atlases.Values)
            {
                atlas.Destroy();
            }
            atlases.Clear();
        }

        /// <summary>
        /// Instantiates the prefab at the full resource path under parent.
        /// </summary>
        public static GameObject addPerfabByAllPathName(string path, GameObject parent)
        {
            GameObject go = Object.Instantiate(Resources.Load<GameObject>(path));
            go.transform.SetParent(parent.transform);
            return go;
        }
    }
}
