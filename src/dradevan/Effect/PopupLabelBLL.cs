using UnityEngine;
using dradevan.Tools;

namespace dradevan.Effect
{
    /// <summary>
    /// 飘字
    /// </summary>
    public class PopupLabelBLL : MonoBehaviour
    {
        public UILabel label_text;

        public static void ShowLabel(Vector3 position, string text, Color color)
        {
            Transform trans = ConstTools.NewPrefab("PopupLabel", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
            if (trans == null)
            {
                return;
            }
            trans.localPosition = position;
            trans.GetComponent<PopupLabelBLL>().label_text.text = text;
        }
    }
}
