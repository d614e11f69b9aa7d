/*
 * Fills the stage result screen with the run time, floored to whole seconds, and the money earned;
 * on back it reopens the main menu through GodBLL and destroys itself.
 */
using UnityEngine;

namespace Game.BLL
{
    /// <summary>
    /// 关卡结算界面
    /// </summary>
    public class GameAccountUiRoot : MonoBehaviour
    {
        public UILabel label_time;
        public UILabel label_money;

        public void ComputeData(float time, int money)
        {
            label_time.text = Mathf.FloorToInt(time) + "秒";
            label_money.text = money.ToString();
        }

        /// <summary>
        /// 返回主页
        /// </summary>
        public void ClickBack()
        {
            GodBLL.ins.LoadMainMenu();
            GameObject.Destroy(gameObject);
        }
    }
}
