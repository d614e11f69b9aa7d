/*
 * Shows a message box spawned from the UI pool: ShowMessageBox fills its text and stores a
 * callback, SetMessageBox_2 sets up four button labels, and ClickOK runs the callback before
 * closing. Closing uses GameObject.Destroy, so the object is destroyed rather than returned to the
 * pool.
 */
using UnityEngine;
using dradevan.Events;
using dradevan.Tools;

/// <summary>
/// 消息框：确定时回调
/// </summary>
public class MessageBox : MonoBehaviour
{
    public enum Enum_Type
    {
        ButtonOK_Close,
    }

    public enum Enum_Word_Type
    {
        None,
        确定,
        中键背景,
    }

    public UILabel label_text;

    /// <summary>
    /// 四个按键上的字
    /// </summary>
    public UILabel[] label_Word;

    public Enum_Type type;
    /// <summary>
    /// Set only by ShowMessageBox; may be null, in which case ClickOK just closes.
    /// </summary>
    private VoidCallback callback;

    public static Transform ShowMessageBox(Enum_Type type, string text, VoidCallback callback)
    {
        Transform trans = ConstTools.NewPrefab("MessageBox", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        MessageBox box = trans.GetComponent<MessageBox>();
        box.type = type;
        box.label_text.text = text;
        box.callback = callback;
        return trans;
    }

    public static void SetMessageBox_2(Transform trans, Enum_Word_Type word1, Enum_Word_Type word2, Enum_Word_Type word3, Enum_Word_Type word4)
    {
        MessageBox box = trans.GetComponent<MessageBox>();
        // label_Word needs at least four entries; fewer throw IndexOutOfRangeException.
        Enum_Word_Type[] words = new Enum_Word_Type[] { word1, word2, word3, word4 };
        for (int i = 0; i < words.Length; i++)
        {
            // A None slot is hidden; every other slot shows the enum member's name as its text,
            // for example 确定.
            box.label_Word[i].gameObject.SetActive(words[i] != Enum_Word_Type.None);
            box.label_Word[i].text = words[i].ToString();
        }
    }

    public void ClickOK()
    {
        if (callback != null)
        {
            // The callback runs before closing, so if it throws the box stays open.
            callback();
        }
        ClickClose();
    }

    public void ClickClose()
    {
        GameObject.Destroy(gameObject);
    }
}
