using System;
using System.IO;
using UnityEngine;

public class QuickAcessUtils
{
    /// <summary>
    /// Makes sure folder p is there; with delete an existing p is removed first, so it comes back
    /// empty.
    /// </summary>
    public static bool CheckDirectory(string p, bool delete)
    {
        try
        {
            if (delete && Directory.Exists(p))
            {
                Directory.Delete(p, true);
            }
            Directory.CreateDirectory(p);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }

    /// <summary>
    /// Copies every file and subfolder of from into to, overwriting files of the same name.
    /// </summary>
    public static bool CopyDirectory(string from, string to)
    {
        try
        {
            string[] files = Directory.GetFiles(from);
            Directory.CreateDirectory(to);
            foreach (string file in files)
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                if (!CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir))))
                {
                    return false;
                }
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }
}
