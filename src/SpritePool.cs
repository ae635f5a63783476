/*
 * Caches sprites in memory, keyed by resource path or by head-icon id, preloading equipment
 * directories and head-icon PNGs from disk at startup. Head icons are requested through
 * SetHeadIcon, which queues texture callbacks per icon name; GetHeadIcon resolves the icon from
 * Resources, the memory cache, the disk cache or the Facebook Graph API, and UpdateUiTask then
 * runs and clears the queued callbacks. Cache writes go through PK2.Application.BeginInvoke rather
 * than touching the dictionary directly, and icons fetched from Facebook are written back to disk
 * as PNGs.
 */
using Facebook.Unity;
using Pk2Proto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class SpritePool : Singleton<SpritePool>
{
    private List<string> testFacebookid;

    /// <summary>
    /// Keys are resource paths for preloaded sprites and ids for head icons; CheckThreadHold trims
    /// it once it grows past needCachedCount.
    /// </summary>
    private Dictionary<string, Sprite> cachedSprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// Limit for the memory cache, also used to cap how many PNGs are loaded at startup.
    /// </summary>
    private int needCachedCount = 50;

    /// <summary>
    /// PNG files here are named by head-icon id; read at startup and by LoadHeadIconFromCacheFile,
    /// written by CahceHeadIconToDisk.
    /// </summary>
    public string cachedHeadIconPath = Application.persistentDataPath + "/headIcons";

    /// <summary>
    /// Group 1 captures the digits before "/picture", for example "/12345/picture?type=large"
    /// yields "12345".
    /// </summary>
    private Regex faceBookId = new Regex("/([0-9]+)?/picture.+");

    /// <summary>
    /// An entry exists while a fetch for that name is pending, so later requests for the same name
    /// only append their callback.
    /// </summary>
    private Dictionary<string, List<Action<Texture>>> uiTasks = new Dictionary<string, List<Action<Texture>>>();

    /// <summary>
    /// Warms the cache with two match sprites and every equipment directory, then loads head icons
    /// from disk.
    /// </summary>
    public void Initail()
    {
        Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill");
        Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill_exceed");
        InternalPrepare("UI/Equipments/Armband");
        InternalPrepare("UI/Equipments/Ball");
        InternalPrepare("UI/Equipments/Boots");
        InternalPrepare("UI/Equipments/Costume");
        InternalPrepare("UI/Equipments/Eyes");
        InternalPrepare("UI/Equipments/FacialHair");
        InternalPrepare("UI/Equipments/Glasses");
        InternalPrepare("UI/Equipments/Gloves");
        InternalPrepare("UI/Equipments/Hair");
        InternalPrepare("UI/Equipments/Jersey");
        InternalPrepare("UI/Equipments/Mouth");
        InternalPrepare("UI/Equipments/Skin");
        InternalPrepare("UI/Equipments/Tatoo");
        LoadCachedHeadIcons();
    }

    /// <summary>
    /// Each sprite is keyed by Path.Combine of directory and object name, e.g. "UI/Equipments/Hair"
    /// and "Hair01" give "UI/Equipments/Hair/Hair01" with the platform's separator.
    /// </summary>
    private void InternalPrepare(string dir)
    {
        var gos = (from p in ResourceManager.Instance.LoadAll<GameObject>(dir)
                   where p != null
                   select p).ToArray();
        foreach (GameObject gameObject in gos)
        {
            Sprite sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
            if (sprite != null)
            {
                AddToCachedPool(Path.Combine(dir, gameObject.name), sprite);
            }
        }
    }

    /// <summary>
    /// A miss loads the prefab and caches its sprite; a missing prefab or sprite returns null
    /// without caching, so the next call tries the load again.
    /// </summary>
    public Sprite GetSprite(string path)
    {
        if (cachedSprites.ContainsKey(path))
        {
            return cachedSprites[path];
        }
        GameObject gameObject = ResourceManager.Instance.Load<GameObject>(path);
        if (gameObject == null)
        {
            return null;
        }
        Sprite sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        if (sprite == null)
        {
            return null;
        }
        AddToCachedPool(path, sprite);
        return sprite;
    }

    /// <summary>
    /// Exceptions from a callback are swallowed so the rest still run; if s is null, reading
    /// s.texture throws inside the try, so every callback is skipped. Removing the entry lets the
    /// next request for this name start a new fetch.
    /// </summary>
    private void UpdateUiTask(string iconName, Sprite s)
    {
        if (uiTasks.ContainsKey(iconName))
        {
            foreach (var item in uiTasks[iconName])
            {
                if (item != null)
                {
                    try
                    {
                        item(s.texture);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            uiTasks.Remove(iconName);
        }
    }

    private void GetHeadIcon(string iconName)
    {
        // Names containing "avatar" in any case load from Resources under "HeadTexture/" and skip
        // the id lookup.
        if (iconName.ToLower().Contains("avatar"))
        {
            Sprite sprite = Resources.Load<Sprite>("HeadTexture/" + iconName);
            UpdateUiTask(iconName, sprite);
            return;
        }

        Match match = faceBookId.Match(iconName);
        if (match.Groups.Count < 2)
        {
            return;
        }
        string spriteId = match.Groups[1].Value;
        if (cachedSprites.ContainsKey(spriteId))
        {
            Sprite s = cachedSprites[spriteId];
            UpdateUiTask(iconName, s);
            return;
        }
        Sprite sprite2 = LoadHeadIconFromCacheFile(spriteId);
        if (sprite2 != null)
        {
            UpdateUiTask(iconName, sprite2);
            return;
        }

        FB.API(iconName, HttpMethod.GET, delegate (IGraphResult result)
         {
             if (result.Texture == null)
             {
                 return;
             }
             Sprite s = result.Texture.ConvertToSprite();
             // Naming the sprite after the id makes the PNG file name match the cache key read
             // back by LoadHeadIconFromCacheFile and LoadCachedHeadIcons.
             s.name = spriteId;
             AddToCachedPool(spriteId, s);
             PK2.Application.Instance.BeginInvoke(delegate ()
              {
                  UpdateUiTask(iconName, s);
              });
             CahceHeadIconToDisk(s);
         }, null);
    }

    /// <summary>
    /// The first request for a name creates its callback list and starts GetHeadIcon; later
    /// requests join that list. In the else branch the callback goes to HeadSculpture with the
    /// appearance data instead, bypassing the queue and the cache.
    /// </summary>
    public void SetHeadIcon(Action<Texture> action, string iconName, EquipedAppearanceData appearanceData = null)
    {
        Match match = faceBookId.Match(iconName);
        if (match.Groups.Count >= 2 || appearanceData == null)
        {
            if (uiTasks.ContainsKey(iconName))
            {
                uiTasks[iconName].Add(action);
            }
            else
            {
                uiTasks.Add(iconName, new List<Action<Texture>>());
                uiTasks[iconName].Add(action);
                GetHeadIcon(iconName);
            }
        }
        else
        {
            HeadSculpture.Instance.RequestHeadSculpture(appearanceData, rt =>
            {
                action(rt);
            });
        }
    }

    /// <summary>
    /// Files are keyed by name without extension; the counter breaks after exceeding
    /// needCachedCount, so with 50 at most 51 matching files are loaded.
    /// </summary>
    private void LoadCachedHeadIcons()
    {
        if (!Directory.Exists(cachedHeadIconPath))
        {
            Directory.CreateDirectory(cachedHeadIconPath);
        }
        string[] files = Directory.GetFiles(this.cachedHeadIconPath, "*.png");
        int i = 0;
        foreach (string path in files)
        {
            if (macthIconName.IsMatch(path))
            {
                i++;
                byte[] data = File.ReadAllBytes(path);
                // LoadImage resizes this placeholder 1x1 texture to the decoded image's size.
                Texture2D texture2D = new Texture2D(1, 1);
                texture2D.LoadImage(data);
                AddToCachedPool(Path.GetFileNameWithoutExtension(path), texture2D.ConvertToSprite());
            }
            if (i > this.needCachedCount)
            {
                break;
            }
        }
    }

    private Regex macthIconName = new Regex("[0 - 9]+");

    /// <summary>
    /// Returns null when the directory or file is missing; a hit is also added to the memory cache.
    /// </summary>
    private Sprite LoadHeadIconFromCacheFile(string headIconId)
    {
        if (!Directory.Exists(cachedHeadIconPath))
        {
            return null;
        }
        string cachedFilePath = this.cachedHeadIconPath + "/" + headIconId + ".png";
        if (File.Exists(cachedFilePath))
        {
            byte[] data = File.ReadAllBytes(cachedFilePath);
            Texture2D texture2D = new Texture2D(1, 1);
            texture2D.LoadImage(data);
            Sprite sprite = texture2D.ConvertToSprite();
            AddToCachedPool(headIconId, sprite);
            return sprite;
        }
        return null;
    }

    private void AddToCachedPool(string id, Sprite s)
    {
        PK2.Application.Instance.BeginInvoke(delegate ()
        {
            this.AddToCachePoolInner(id, s);
        });
    }

    /// <summary>
    /// An existing key is overwritten, then the size limit is checked.
    /// </summary>
    private void AddToCachePoolInner(string id, Sprite s)
    {
        if (cachedSprites.ContainsKey(id))
        {
            cachedSprites[id] = s;
        }
        else
        {
            cachedSprites.Add(id, s);
        }
        this.CheckThreadHold();
    }

    /// <summary>
    /// The file name comes from s.name, so the caller must set it to the icon id first.
    /// </summary>
    public void CahceHeadIconToDisk(Sprite s)
    {
        if (!Directory.Exists(cachedHeadIconPath))
        {
            Directory.CreateDirectory(cachedHeadIconPath);
        }
        byte[] bytes = s.texture.EncodeToPNG();
        File.WriteAllBytes(Path.Combine(cachedHeadIconPath, s.name + ".png"), bytes);
    }

    /// <summary>
    /// With limit 50, reaching 51 entries removes 50 / 10 = 5 keys, leaving 46; they are the first
    /// five in the dictionary's enumeration order.
    /// </summary>
    private void CheckThreadHold()
    {
        if (cachedSprites.Count > needCachedCount)
        {
            var needRemoveKey = (from ss in cachedSprites.Take(needCachedCount / 10) select ss.Key).ToList();
            for (int i = 0; i < needRemoveKey.Count(); i++)
            {
                string key = needRemoveKey[i];
                cachedSprites.Remove(key);
            }
        }
    }

    /// <summary>
    /// Deletes the disk cache directory recursively; the memory cache is left as is.
    /// </summary>
    private void ClearHeadIcons()
    {
        if (Directory.Exists(cachedHeadIconPath))
        {
            Directory.Delete(this.cachedHeadIconPath, true);
        }
    }
}
