/*
 * Maps country codes to country names and back, using two static dictionaries filled once from the
 * first table of a spreadsheet read through ReadExcel. The first call to Instance builds both
 * tables, and the lookup methods depend on that having happened. SetNationImage chains the
 * code-to-name lookup into a sprite load and falls back to an "other" flag sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;
using UnityEngine.UI;

public class CountryInfo
{
    private static CountryInfo instance;
    static Dictionary<string, string> countryInfo;
    static Dictionary<string, string> countryLong2ShortInfo;
    private const string en_excleName = "DataDesign/GeoLite2-Country-Locations-en";

    public CountryInfo()
    {

    }

    /// <summary>
    /// Builds both tables on the first call only, pairing column 4 (code) with column 5 (name) in
    /// both directions. A header row, whose column 0 reads "geoname_id", is skipped, as is any row
    /// with an empty code. For duplicate keys the later row wins.
    /// </summary>
    public static CountryInfo Instance()
    {
        if (instance == null)
        {
            instance = new CountryInfo();

            if (countryInfo == null)
            {
                countryInfo = new Dictionary<string, string>();
                countryLong2ShortInfo = new Dictionary<string, string>();
                var set = ReadExcel.GameReadExcel(en_excleName);
                var dataTable = set.Tables[0];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    if (dataTable.Rows[i][0].ToString() == "geoname_id")
                    {
                        continue;
                    }
                    if (dataTable.Rows[i][4].ToString() == string.Empty)
                    {
                        continue;
                    }
                    countryInfo[dataTable.Rows[i][4].ToString()] = dataTable.Rows[i][5].ToString();
                    countryLong2ShortInfo[dataTable.Rows[i][5].ToString()] = dataTable.Rows[i][4].ToString();
                }
            }
           
            return instance;
        }
        return instance;
    }

    /// <summary>
    /// Null or unknown codes return "other", which matches the name of the fallback flag sprite.
    /// </summary>
    public string ShortToLong(string data)
    {
        if (data == null)
            return "other";
        if (!countryInfo.ContainsKey(data))
        {
            return "other";
        }
        return countryInfo[data];
    }

    /// <summary>
    /// Null or unknown names return "ZZ".
    /// </summary>
    public string LongToShort(string data)
    {
        if (data == null)
            return "ZZ";
        if (!countryLong2ShortInfo.ContainsKey(data))
        {
            return "ZZ";
        }
        return countryLong2ShortInfo[data];
    }

    public void FindDiferentInfo()
    {
        foreach(var temp in countryInfo)
        {
            var test = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + temp.Value);
        }
    }


    /// <summary>
    /// A missing flag sprite for a known name falls back to the "other" sprite, so the image is not
    /// left without a sprite by a missing asset.
    /// </summary>
    public void SetNationImage(Image nationImage, string nation)
    {
        var country = Instance().ShortToLong(nation);
        var sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + country);

        if(sprite == null)
        {
            sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/other");
        }

        nationImage.sprite = sprite;
    }
}
