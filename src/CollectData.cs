/*
 * Keeps one running integer per counter type in a dictionary and turns the whole set into, and
 * back out of, a save string.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 统计数据：各计数器的值
/// </summary>
public class CollectData
{
    /// <summary>
    /// 计数器（值与任务类型编号相同）
    /// </summary>
    public enum Enum_CountType
    {
        /// <summary>
        /// The numbers themselves are written into save data, so changing a value stops earlier
        /// saved counts from loading into the same counter.
        /// </summary>
        DuoGuoZhangAi = 11,
        ShiFangJiNeng = 15,
        ChiNengLiangDou = 19,
        FuHuoCiShu = 20,
        TiaoYue = 91,
        DiHua = 92,
        ChiJinBi = 93,
        ShouJiDaoJu = 95,
        JueSeSiWang = 98,
    }

    private Dictionary<Enum_CountType, int> dicCount = new Dictionary<Enum_CountType, int>();

    public int GetCount(Enum_CountType type)
    {
        // A type never added reads as zero, because TryGetValue leaves num at its default.
        int num;
        dicCount.TryGetValue(type, out num);
        return num;
    }

    public void AddOtherCount(Enum_CountType type, int delta)
    {
        // A negative delta lowers the count; there is no lower bound.
        dicCount[type] = GetCount(type) + delta;
    }

    public void ResetAll()
    {
        dicCount.Clear();
    }

    /// <summary>
    /// 存档格式 类型:数量|类型:数量
    /// </summary>
    public string GetAllSaveData()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<Enum_CountType, int> pair in dicCount)
        {
            if (sb.Length > 0)
            {
                sb.Append('|');
            }
            // Example: TiaoYue 3 and ChiJinBi 10 give "91:3|93:10"; the order follows the
            // dictionary's enumeration.
            sb.Append((int)pair.Key).Append(':').Append(pair.Value);
        }
        return sb.ToString();
    }

    public void ParseSaveData(string data)
    {
        // Loading replaces everything, so counters missing from data read as zero, and an empty
        // string leaves all counters cleared.
        ResetAll();
        foreach (string item in data.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = item.Split(':');
            // A number with no enum member is still stored under that cast value; an item without
            // a colon or with non-numeric text throws, leaving the counters read so far in place.
            dicCount[(Enum_CountType)int.Parse(pair[0])] = int.Parse(pair[1]);
        }
    }
}
