/*
 * Loads the TextAsset at Data/fileName and splits it into lines and tab-separated cells. The
 * callback gets a rectangular grid along with the given type, or null when the asset is missing.
 */
using UnityEngine;
using System;

/// <summary>
/// 读表：Resources/Data/文件名.txt，一行一条，Tab 分列
/// </summary>
public class ReadTools
{
    public delegate void ReadCallback(string[,] data, Read_Data.Enum_ReadType type);

    public static void ReadBTB(string fileName, ReadCallback callback, Read_Data.Enum_ReadType type)
    {
        TextAsset asset = Resources.Load("Data/" + fileName) as TextAsset;
        if (asset == null)
        {
            callback(null, type);
            return;
        }

        // Carriage returns are removed and blank lines dropped, so they never become rows. An
        // empty file gives a 0 by 0 grid.
        string[] lines = asset.text.Replace("\r", string.Empty).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        int lie = 0;
        foreach (string line in lines)
        {
            lie = Math.Max(lie, line.Split('\t').Length);
        }

        string[,] data = new string[lines.Length, lie];
        for (int i = 0; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split('\t');
            for (int j = 0; j < lie; j++)
            {
                // Rows shorter than the widest are padded: rows of 3 and 5 cells give 5 columns.
                data[i, j] = j < cells.Length ? cells[j] : string.Empty;
            }
        }
        callback(data, type);
    }
}
