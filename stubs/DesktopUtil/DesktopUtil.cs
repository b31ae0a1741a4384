// Stand-in for DesktopUtil, which reads the Windows desktop's icon labels and pixel positions from the shell:
// here the entries of the desktop folder, labels as the file names are, sorted, placed as auto-arrange does.
using System;
using System.Drawing;
using System.IO;

public static class DesktopUtil
{
    public static void GetIconNamesAndPoints(out string[] texts, out Point[] points)
    {
        string dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string[] entries = Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir) : new string[0];
        texts = new string[entries.Length];
        for (int i = 0; i < entries.Length; i++) texts[i] = Path.GetFileName(entries[i]);
        Array.Sort(texts, StringComparer.Ordinal);
        // Column by column, 12 rows a column: x = 22 + 76·column, y = 2 + 84·row.
        points = new Point[texts.Length];
        for (int i = 0; i < texts.Length; i++) points[i] = new Point(22 + 76 * (i / 12), 2 + 84 * (i % 12));
    }
}
