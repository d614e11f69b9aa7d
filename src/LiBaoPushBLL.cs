/*
 * Opens the gift pack picked for a moment in the game through PublicData.Click_LiBao_Push_2 and
 * gives its view the caller's left and right key callbacks. When no view comes back, it calls
 * OnEvent_Laod_Fail_LiBao.
 */
using dradevan.Events;

/// <summary>
/// 礼包推送：在某个时机弹出礼包界面
/// </summary>
public class LiBaoPushBLL
{
    public enum Enum_ViewType
    {
        游戏内复活后,
    }

    public VoidCallback event_Key_Left;
    public VoidCallback event_Key_Right;

    /// <summary>
    /// 礼包界面打不开时
    /// </summary>
    public VoidCallback OnEvent_Laod_Fail_LiBao;

    public void StartPush(Enum_ViewType viewType)
    {
        Read_Data.Enum_ID_LiBao idLiBao = Read_Data.Enum_ID_LiBao.复活大礼包;
        switch (viewType)
        {
            case Enum_ViewType.游戏内复活后:
                idLiBao = Read_Data.Enum_ID_LiBao.复活大礼包;
                break;
        }

        new_LiBaoView_CS view = GodBLL.publicData.Click_LiBao_Push_2(idLiBao);
        if (view)
        {
            view.event_Key_Left = event_Key_Left;
            view.event_Key_Right = event_Key_Right;
            //礼包下面的复活界面：在礼包里付费复活后一起关闭
            Footprint_CS.isOpenFoot = true;
            // event_Key_Right must be set and must target a MonoBehaviour method, because its
            // target's object is passed to Footprint_CS.
            Footprint_CS.PressIn(((UnityEngine.MonoBehaviour)event_Key_Right.Target).gameObject);
        }
        else if (OnEvent_Laod_Fail_LiBao != null)
        {
            OnEvent_Laod_Fail_LiBao();
        }
    }
}
