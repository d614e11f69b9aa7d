namespace dradevan.Tools
{
    /// <summary>
    /// 存档的键
    /// </summary>
    public enum Enum_PlayerPrefsKey
    {
        KeyMissionData,
        KeyMissionID_Order,
        KeyMissionID,
        KeyChengJiuData,
        KeyChengJiuState,
        KeySelectRoleFirst,
        KeyItemNum,
        KeyJinBi,
        KeyChengJiu,
        KeyHighMeter,
        KeyFirst_HuiKui,
        KeyFirst_ShouChong,
        KeyFirst_JieSuo_QMX,
        KeyMissionMain,
    }
}
