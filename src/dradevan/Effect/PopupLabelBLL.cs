/*
 * Spawns a PopupLabel prefab from the UI pool at a local position and writes the text wrapped in
 * an NGUI hex colour tag. It then passes the label to ObjectManager.Destroy with a 2-second delay.
 */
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
            // Each 0–1 channel is scaled to 0–255 and printed as two hex digits. For example, (1,
            // 0.5, 0) gives [ff7f00]text[-].
            trans.GetComponent<PopupLabelBLL>().label_text.text = string.Format("[{0:x2}{1:x2}{2:x2}]{3}[-]", (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255), text);
            ObjectManager.Destroy(Enum_PoolName.UI.ToString(), trans, 2f, false);
        }
    }
}
