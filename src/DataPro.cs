using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Key=value text file; lines that are empty or start with # are skipped, and a missing file is
/// created empty.
/// </summary>
public class DataPro
{
    //等号左边 
    private const string DOT = "=";
    //忽略行标志
    private const string IGNORE = "#";
    public Dictionary<string, string> keyAndValue;
    //文件路径
    private string mPath = string.Empty;
    public DataPro(string path)
    {
        keyAndValue = new Dictionary<string, string>();
        if (!File.Exists(path))
        {
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            sw.Close();
            sw.Dispose();
            fs.Close();
            fs.Dispose();
        }
        mPath = path;
        StreamReader sr = new StreamReader(path);
        string line = null;
        while ((line = sr.ReadLine()) != null)
        {
            if (string.IsNullOrEmpty(line) || line.StartsWith(IGNORE))
            {
                Debug.Log("line 为空 continue.. " + ((null == line) ? " null " : " 空字符"));
                continue;
            }
            //判断是否有=号的情况
            int iDot = line.IndexOf(DOT);

            if (iDot == -1)
            {
                //键或值 必有一有那符号 
                continue;
            }
            // Splits at the first '=' so values can contain '='; the key is not trimmed.
            string key = line.Substring(0, iDot);
            string val = line.Substring(iDot + 1);

            // When a key repeats, the later line wins.
            if (keyAndValue.ContainsKey(key))
            {
                keyAndValue[key] = val;
                continue;
            }
            keyAndValue.Add(key, val);
        }
        sr.Close();
        sr.Dispose();
    }

    //debug
    private void DebugFile()
    {
        StreamReader sr = new StreamReader(mPath);
        string line = null;
        while ((line = sr.ReadLine()) != null)
        {
            Debug.Log(line);
        }
        sr.Close();
        sr.Dispose();
    }

    /// <summary>
    /// 判断是否有这个键
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool HasString(string key)
    {
        return keyAndValue.ContainsKey(key);
    }
    /// <summary>
    /// 获取数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetString(string key)
    {
        if (keyAndValue.ContainsKey(key))
        {
            // Turns literal \n escapes back into newlines when read; Output writes the raw stored
            // value.
            return keyAndValue[key].Replace("\\n","\n");
        }
        return string.Empty;
    }
    /// <summary>
    /// 设置数据 如果没有该键则添加
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetString(string key, string value)
    {
        if (keyAndValue.ContainsKey(key))
        {
            keyAndValue[key] = value;
        }
        else
        {
            keyAndValue.Add(key, value);
        }
    }

    /// <summary>
    /// 删除某个键
    /// </summary>
    /// <param name="key"></param>
    public void RemoveKey(string key)
    {
        if (keyAndValue.ContainsKey(key))
        {
            keyAndValue.Remove(key);
        }
    }

    /// <summary>
    /// 清除所有键
    /// </summary>
    public void ClearKey()
    {
        keyAndValue.Clear();
    }
    /// <summary>
    /// 输出数据
    /// </summary>
    public void Output()
    {
        // Rewrites the whole file from the dictionary; comments, blank lines and original order
        // are lost.
        StreamWriter sw = new StreamWriter(mPath);
        // 先清空所有
        sw.Write(string.Empty);

        foreach (KeyValuePair<string, string> kv in keyAndValue)
        {
            sw.WriteLine(kv.Key + DOT + kv.Value);
        }
        sw.Close();
        sw.Dispose();
    }
    public override string ToString()
    {
        string allData = mPath;
        foreach (KeyValuePair<string, string> item in keyAndValue)
        {
            allData += string.Format(",\n[{0}:{1}]", item.Key, item.Value);
        }
        return allData;
    }
}
