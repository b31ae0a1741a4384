// Stand-in for DesktopUtil, which reads the Windows desktop's icon labels and pixel positions from the shell:
// here the entries of the desktop folder, labels as the file names are, sorted, placed as the user arranged them
// in the hidden file .layout (lines "NAME COLUMN ROW"), the others as auto-arrange does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

public static class DesktopUtil
{
    public static void GetIconNamesAndPoints(out string[] texts, out Point[] points)
    {
        string dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string[] entries = Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir) : new string[0];
        texts = Array.FindAll(Array.ConvertAll(entries, Path.GetFileName), n => !n.StartsWith("."));
        Array.Sort(texts, StringComparer.Ordinal);
        var cells = new Dictionary<string, Point>();
        string layout = Path.Combine(dir, ".layout");
        if (File.Exists(layout))
        {
            foreach (string line in File.ReadAllLines(layout))
            {
                string[] p = line.Split(' ');
                string name = string.Join(" ", p, 0, Math.Max(0, p.Length - 2));
                if (p.Length >= 3 && Array.IndexOf(texts, name) >= 0) cells[name] = new Point(int.Parse(p[p.Length - 2]), int.Parse(p[p.Length - 1]));
            }
        }
        // The others fill the free cells column by column, 12 rows a column: x = 22 + 76·column, y = 2 + 84·row.
        points = new Point[texts.Length];
        int free = 0;
        for (int i = 0; i < texts.Length; i++)
        {
            if (!cells.TryGetValue(texts[i], out Point cell))
            {
                while (cells.ContainsValue(new Point(free / 12, free % 12))) free++;
                cell = new Point(free / 12, free % 12);
                free++;
            }
            points[i] = new Point(22 + 76 * cell.X, 2 + 84 * cell.Y);
        }
    }
}
