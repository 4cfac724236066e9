/*
 * Stores and reads string settings by key, with the constants below serving as keys.
 */
using System;
using LitJson;
using System.IO;
using UnityEngine;
namespace E
{
/// <summary>
/// Settings are stored as one JSON object in dallanor.txt under persistentDataPath. Every call reads
/// or rewrites the whole file.
/// </summary>
public class LocalCacheManager
{
	//android唯一标识
	public const string  UUIDPHone     = "UUIDPHone";
    public const string SYSNOTICE = "SYSNOTICE";
    public const string RECENTVISIT = "RECENTVISIT";
    public const string VLIST = "DONGTAILIST";
    public const string NEWDONGTAI = "NEWDONGTAI";
    public const string DONGTAICOMMENT = "DONGTAICOMMENT";
    public const string FONTSIZE = "FONTSIZE";
    public const string INFORMATIONLIST = "INFORMATIONLIST";
    public const string FULLSCREENPIC = "FULLSCREENPIC";

    public LocalCacheManager()
    {

    }
    /// <summary>
    /// If the file is missing, it is created and an object holding only this key is written. If it
    /// exists, it is parsed (an empty file counts as an empty object), the key is set or replaced,
    /// and the file is overwritten. Values are stored as JSON strings.
    /// </summary>
    public static void SaveLocalInfo(string key, string value)
    {
        String path = Application.persistentDataPath + "//dallanor.txt";
        FileInfo file = new FileInfo(path);
        StreamWriter write;
        JsonData data = new JsonData();
        if (!file.Exists)
        {
            write = file.CreateText();
        }
        else
        {
            StreamReader reader = new StreamReader(path);
            string temp = reader.ReadToEnd();
            data = string.IsNullOrEmpty(temp) ? new JsonData() : JsonMapper.ToObject(temp);
            reader.Close();
            reader.Dispose();
            write = new StreamWriter(path, false);
        }
        data[key] = value;
        write.Write(data.ToJson());
        write.Close();
        write.Dispose();
    }

    /// <summary>
    /// Returns an empty string in three cases: the file is missing (it is then created with this
    /// key set to empty), the key is absent (the indexer's exception is caught), or the stored
    /// value is empty. Callers cannot tell these cases apart.
    /// </summary>
    public static string GetLocalInfo(string key)
    {
        String path = Application.persistentDataPath + "//dallanor.txt";
        FileInfo file = new FileInfo(path);
        if (!file.Exists)
        {
            SaveLocalInfo(key, string.Empty);
            return string.Empty;
        }
        JsonData data = new JsonData();
        StreamReader read = new StreamReader(path);
        string val = read.ReadToEnd();
        data = string.IsNullOrEmpty(val) ? new JsonData() : JsonMapper.ToObject(val);
        read.Close();
        read.Dispose();
        try
        {
            return data[key].ToString();
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
}
