/*
 * Creates a directory when none exists at the path and returns its info, or returns null if it
 * already existed.
 */
using System.IO;
using UnityEngine;

public static class NDirectory
{
    public static DirectoryInfo SafeCreateDirectory(string path)
    {
        if (Directory.Exists(path))
        {
            return null;
        }

        return Directory.CreateDirectory(path);
    }
}
