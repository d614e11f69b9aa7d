/*
 * Holds the game's fixed interface strings as constants and static arrays, plus three static
 * arrays that Read_Data fills from the item table. The constants are read-only. The static arrays
 * are mutable shared state, and the arrItem arrays stay null until items are loaded. Several
 * strings embed bracketed colour tags, "\n" line breaks or an 'X' placeholder, so the text itself
 * carries formatting.
 */
using UnityEngine;

public class Text {

    public const string Text_UnlockStage = "你拥有的星数足够解锁本关卡，是否现在解锁？";
    /// <summary>
    /// The 'X' marks where the star count belongs, the same placeholder convention that Read_Data
    /// splits table texts on.
    /// </summary>
    public const string Text_PayForUnlock = "解锁本关卡需要关卡星级X颗，是否前去获得？";

    public const string Text_HasFinished = "已完成";
    public const string Text_TouchScreen = "点击屏幕继续";
    public const string Text_TouchSkillButton = "点击右下角技能按钮";
    public const string Text_FunctionNotOpen = "功能未开启,敬请期待.";

    public const string Text_EarnItem = "获得道具:";
    public const string Text_EarnNonItem = "未中奖.";

    public const string Text_Message = "短信扣费文本信息界面";

    public const string Text_OverMission = "该等级任务已经全部完成";

    public const string Text_ErrorData = "error";

    public const string Text_Money = "金钱";

    public const string Text_UnlockRole = "去解锁";

    public const string Text_BaseName = "新宝贝儿";

    public const string Text_ZuanShi = "钻石";

    /// <summary>
    /// The "\n" splits the message across two lines.
    /// </summary>
    public const string Text_ZuanShiNotEnough = "您的钻石不足\n是否进入商城购买";

    public const string Text_DuiHuanMaNet = "兑换码需要在联网状态使用";

    public const string Text_DuiHuanMaHasUsed = "兑换码已使用";

    /// <summary>
    /// Entry 0 is empty, so the three descriptions sit at indices 1 to 3.
    /// </summary>
    public static string[] Text_Weapon_MiaoShu = new string[] { string.Empty, "升级武器可以提高技能的威力", "升级铠甲可以提高斗士的初始血量", "升级战靴可以提高斗士的怒气恢复" };

    /// <summary>
    /// Callers pick entries by position, so reordering changes what each index shows. The last two
    /// entries end in "\n" so that more text can follow on a new line.
    /// </summary>
    public static string[] textPublic = new string[] {
                                                    "金币","钻石","人民币","购买","需要花费","是否确定购买","获得道具: ",
                                                    "您的金币不足\n","您的钻石不足\n",};

    public const string Text_Earn = "获得:";
    public const string Text_Confirm = "确定";
    public const string Text_Cancel = "取消";

    public const string Text_Message_Weapon_FullLevel = "是否直接升到满级";

    public const string Text_Message_BuyRole = "您没有达到解锁冲客的条件\n是否直接购买";

    /// <summary>
    /// "[ff0000]" starts a hex colour and "[-]" ends it, so only the price is coloured.
    /// </summary>
    public const string Text_Message_DaoJu_Once = "需[ff0000]2元[-]确定购买?";

    public const string Text_Message_MissionOk = "跳过本任务需[ff0000]2元[-]\n确定购买?";


    public const string Text_QuitGame = "是否退出游戏？";

    public const string Text_QuitToMenu = "是否返回主页？";

    public const string Text_Info_NoPayChannel = "暂时无法支付,请稍后再试.";

    /// <summary>
    /// Each line is wrapped in a cyan colour tag. The last line nests a red tag inside the cyan one
    /// and closes both with two "[-]".
    /// </summary>
    public static string[] arrGongGao = new string[] { "[00ffff]关卡新增6关[-]", 
                                                        "[00ffff]无尽模式增加路段组合[-]" ,
                                                        "[00ffff]无尽模式每次最强大脑后可以使用无敌冲刺道具[-]",
                                                        "[00ffff]复活后增加无敌冲刺效果[-]",
                                                        "[00ffff]无敌冲刺结束时增加清除障碍效果[-]",
                                                        "[00ffff]增加钻石系统，无尽模式和寻宝模式会产出钻石[-]",
                                                        "[00ffff]新增道具：幸运守护[-]",
                                                        "[00ffff]增加教学关，调整引导节奏[-]",
                                                        "[00ffff]新增礼包：全明星冲客，可以[FF0000]解锁[-]全部角色[-]"
                                                    };

    public const string Text_XunBaoStage_Start = "Xunbao_";
    /// <summary>
    /// Filled by Read_Data's item loading with one slot per table row. Slots for expired rows stay
    /// null, and all three arrays are null while items are reloading.
    /// </summary>
    public static string[] arrItemName;
    public static string[] arrItemMiaoShu;
    public static string[] arrItemIconName;
    public static string[,] arrItemText_Endless;

    /// <summary>
    /// Element n is the name for digit n, so a digit d maps to arrNumName_a[d].
    /// </summary>
    public static string[] arrNumName_a = new string[] { "0_a", "1_a", "2_a", "3_a", "4_a", "5_a", "6_a", "7_a", "8_a", "9_a" };


    /// <summary>
    /// Loading-screen tips. Order only matters to code that indexes them.
    /// </summary>
    public static string[] arrLoadingInfo = new string[] {"关卡进度可以查看下方的进度条",
                                                        "使用技能可以增加游戏人物速度",
                                                        "想要跑得更快，就要给人物升级",
                                                        "升级角色用一键满级比较超值",
                                                        "当发觉速度不足时可以给冲客升级",
                                                        "合理使用技能可以增加游戏乐趣",
                                                        "寻宝模式可以获得丰厚的奖励",
                                                        "无尽模式跑的越远得到的金钱越多",
                                                        "还有更多的玩法将在后面开启",
                                                        "可以通过双击屏幕释放技能",
                                                        "关卡内游戏时间越短评星越高",
                                                        "偷偷告诉你理工男的速度最快！",
                                                        "满级的理工男接力就有一个护盾",
                                                        "乐小白可以比别人多用一次加速哦",
                                                        "广场舞大妈吸引力强劲，省心极了。",
                                                        "无尽模式的时间吃到小闹钟可以补充",
                                                        "冲客满级后，变身时有更强的能力哦",
                                                        "试用角色无法升级，但是一键满级就不用再解锁了",
                                                        "屏幕脏了，多玩玩游戏",
                                                        "最强大脑模式可以产出关卡凭证",
                                                        "记录仪可以帮助你记忆图标顺序",
                                                        "道具升级可以提升游戏内吃到的道具效果",
                                                        "直接购买礼包比单独购买物品更实惠",
                                                        "礼包里的物品都是你最需要的",
                                                        "主线任务的奖励相当丰厚",
                                                        "刷新任务可以直接花费金币得到任务奖励",
                                                        "关注活动公告，精彩活动开启时会有丰富的奖励"
                                                    };
}
