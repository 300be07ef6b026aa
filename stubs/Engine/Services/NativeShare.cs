// Stand-in for the native share plug-in: no system share sheet is opened; Share() writes what is
// shared to Application.persistentDataPath/shared/ (the title, text and file names in shared.txt,
// and a copy of each file beside it).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class NativeShare
{
    string _title = string.Empty;
    string _text = string.Empty;
    readonly List<string> _files = new List<string>();

    public NativeShare SetTitle(string title)
    {
        _title = title ?? string.Empty;
        return this;
    }

    public NativeShare SetText(string text)
    {
        _text = text ?? string.Empty;
        return this;
    }

    public NativeShare AddFile(string filePath)
    {
        if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
        {
            _files.Add(filePath);
        }
        return this;
    }

    public void Share()
    {
        var folder = Path.Combine(Application.persistentDataPath, "shared");
        Directory.CreateDirectory(folder);
        var lines = new List<string> { "title: " + _title, "text: " + _text };
        foreach (var file in _files)
        {
            var name = Path.GetFileName(file);
            File.Copy(file, Path.Combine(folder, name), true);
            lines.Add("file: " + name);
        }
        var sharedFile = Path.Combine(folder, "shared.txt");
        File.WriteAllLines(sharedFile, lines);
        Debug.Log("NativeShare: shared to " + sharedFile);
    }
}
