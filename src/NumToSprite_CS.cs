/*
 * Shows an integer with one UISprite per digit, naming each sprite as the digit character followed
 * by the suffix enum's name, for example 7_s. The three public setters differ only in digit order
 * and whether MakePixelPerfect runs; all go through ShowDigits, which hides unused sprites and can
 * lay the rest out at fSpace intervals.
 */
using UnityEngine;

/// <summary>
/// 用数字图片显示数字：图片名为 数字+后缀
/// </summary>
public class NumToSprite_CS : MonoBehaviour
{
    public enum Enum_NumNameType
    {
        _s,
    }

    public UISprite[] arrSprite;

    /// <summary>
    /// 跟在最后一位数字后面的物体（如 “米”）
    /// </summary>
    public GameObject objLastIndex;

    /// <summary>
    /// 按间距重新排列数字
    /// </summary>
    public bool isGrid = true;
    public float fSpace = 30f;

    /// <summary>
    /// 个位在前
    /// </summary>
    public void SetNum(int num, Enum_NumNameType type)
    {
        char[] digits = num.ToString().ToCharArray();
        // Example: 305 becomes '5','0','3', so arrSprite[0] shows the ones digit.
        System.Array.Reverse(digits);
        ShowDigits(digits, type, true);
    }

    /// <summary>
    /// 高位在前
    /// </summary>
    public void SetNum_NormalOrder(int num, Enum_NumNameType type)
    {
        ShowDigits(num.ToString().ToCharArray(), type, true);
    }

    /// <summary>
    /// 高位在前，不调整图片大小
    /// </summary>
    public void SetNum_NormalOrder_NoMake(int num, Enum_NumNameType type)
    {
        ShowDigits(num.ToString().ToCharArray(), type, false);
    }

    void ShowDigits(char[] digits, Enum_NumNameType type, bool makePixelPerfect)
    {
        for (int i = 0; i < arrSprite.Length; i++)
        {
            // Digits beyond arrSprite.Length are dropped: with three sprites, 1234 in normal order
            // shows 123.
            bool show = i < digits.Length;
            arrSprite[i].gameObject.SetActive(show);
            if (!show)
            {
                continue;
            }
            arrSprite[i].spriteName = digits[i] + type.ToString();
            if (makePixelPerfect)
            {
                arrSprite[i].MakePixelPerfect();
            }
            if (isGrid)
            {
                // With isGrid off, sprites keep whatever positions they already have.
                arrSprite[i].transform.localPosition = new Vector3(i * fSpace, 0, 0);
            }
        }

        if (objLastIndex != null)
        {
            // Follows the last shown sprite; example: two digits with isGrid puts objLastIndex at
            // 2 times fSpace, 60 with the default spacing.
            int last = Mathf.Min(digits.Length, arrSprite.Length) - 1;
            objLastIndex.transform.localPosition = arrSprite[last].transform.localPosition + new Vector3(fSpace, 0, 0);
        }
    }
}
