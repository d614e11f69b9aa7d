/*
 * Keeps three daily missions, one per difficulty level, and the achievements, both built at
 * construction from hard-coded string tables that are then dropped. A daily mission is picked by
 * reading the ID at index_mission_order[level] in the transposed order table, and its ID, finish
 * flag, progress and row index are stored in PlayerPrefs. Achievements are grouped by mission type
 * in a hashtable, so CheckChengJiu can re-test only the types a game event touches. Counters reach
 * both through listUpdate: AddOtherCount passes a delta to every CollectData in it and then runs
 * both checks. The constructor must finish before any other member is used, since it fills every
 * list the rest reads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using dataTable;
using dradevan;
using dradevan.Tools;
using dradevan.Item;
using dradevan.Effect;
using dradevan.MapGenerate;
using dradevan.Scroll;

using Umeng;

using Debug = dradevan.Tools.Debug;


/// <summary>
/// 任务数据类，包括 当日任务 单次任务 成就
/// </summary>
public class MissionData
{
    /// <summary>
    /// Chooses which group of mission types CheckChengJiu re-tests; each value before EnumLength
    /// maps to one arr*Group array, and any other value makes CheckChengJiu return without checking
    /// anything.
    /// </summary>
    public enum Enum_ChengJiuCheckType : int
    {
        PlayerControl = 0,  //玩家操作类成就
        PlayerAction,       //行为类成就
        EarnItem,           //储存获得的一些东西类成就
        KillEnemy,          //杀敌类成就
        OtherCount,         //玩家拥有的金币，完成对局数等累计型
        /// <summary>
        /// A count of the real groups, not a group itself; CheckChengJiu has no case for it.
        /// </summary>
        EnumLength,
    }

    /// <summary>
    /// Names, by position, the 17 columns of every row in MISSION_RICHANG and arrChengJiuData, from
    /// ID in column 0 to AchievePoint in column 16; a new row needs exactly this order and count to
    /// line up with these names.
    /// </summary>
    public enum Enum_StarCondition : int
    {
        ID = 0,         //任务ID（唯一标识）
        Name,           //名称
        Description,    //说明
        Type,           //任务类型
        Num,            //任务数量
        ItemID,         //道具ID
        ActionID,       //动作ID
        EnemyID,        //敌人ID
        /// <summary>
        /// Every row in both tables holds the range string "1-100" in this column.
        /// </summary>
        PlayerLevel,    //玩家等级
        AwardExp,       //经验奖励
        AwardMoney,     //金钱奖励
        AwardItem,      //道具奖励
        BeforeCondition,//前置条件
        SingleStageOrAddUp, //单关卡为 0， 累加为 1
        /// <summary>
        /// Holds 1 to 3 in the daily table and 0 in every achievement row.
        /// </summary>
        DifficultyLevel,//难度等级
        RefreshTime,    //刷新时长
        AchievePoint,   //成就点
    }

    // 每日任务数量
    public const byte bDaliyMissionNum = 3;

    // 每日任务条目数量
    public int iMissionNum;

    public MissonView missonView;

    public string[,] Mission_Richang;

    /// <summary>
    /// Per level 0, 1 and 2, the column of missionRichangOrder whose ID fills that daily slot.
    /// GetNewMission sets it and stores all three under KeyMissionID_Order, and LoadMissionData
    /// reads them back.
    /// </summary>
    public int[] index_mission_order = new int[bDaliyMissionNum];
    /// <summary>
    /// Per level, how many non-empty IDs InitMissionData found in that column of
    /// MISSION_RICHANG_ORDER; GetNewMission treats an index at or past this count as out of range.
    /// </summary>
    public int[] index_mission_num_max = new int[bDaliyMissionNum];

    /// <summary>
    /// Per slot, whether the daily mission there is finished; CheckMission clears and refills all
    /// three entries on every pass.
    /// </summary>
    public bool[] index_mission_over_bool = new bool[bDaliyMissionNum];

    //是否增加星
    public bool isAddStar = false;

    public string[,] Login_Reward;

    /// <summary>
    /// Every CollectData that AddOtherCount feeds: dataChengJiu plus the progress object of each
    /// active daily mission. Changes go through AddCollectDataToList and RemoveCollectDataInList,
    /// which ignore null and keep each object in the list at most once.
    /// </summary>
    public List<CollectData> listUpdate;

    /// <summary>
    /// The order table turned on its side: missionRichangOrder[level, row] holds the ID from
    /// MISSION_RICHANG_ORDER[row, level], with null where the source cell was empty.
    /// </summary>
    public string[,] missionRichangOrder;

    /// <summary>
    /// All daily missions built from MISSION_RICHANG, in table order. The current missions are
    /// these same objects, not copies, so attrFinish and dataMission set on a slot also change the
    /// list entry.
    /// </summary>
    private List<MissionCondition> listMissionData;

    /// <summary>
    /// The current daily missions, indexed by level; a slot stays null when no mission could be
    /// picked or loaded for it.
    /// </summary>
    public MissionCondition[] arrCurrentMissionData;

    /// <summary>
    /// Finished slots as of the last CheckMission, from 0 to bDaliyMissionNum.
    /// </summary>
    public int missionFinshedNum;

    #region 成就相关

    //玩家成就的统计信息
    public CollectData dataChengJiu;

    /// <summary>
    /// All achievements. CheckAllChengJiu may replace it with a copy sorted by state, while saving
    /// and loading work on copies sorted by iID, so the display order does not affect what is
    /// stored.
    /// </summary>
    public List<MissionCondition> listChengJiu;

    /// <summary>
    /// Maps a MissionCondition.missionType to the List&lt;MissionCondition&gt; of achievements with
    /// that type; InitChengJiuData fills it and CheckChengJiu reads it.
    /// </summary>
    private Hashtable tableChengJiu;

    #endregion

    /// <summary>
    /// The mission types each Enum_ChengJiuCheckType value re-tests. A type that is in no group is
    /// re-tested only by CheckAllChengJiu, and arrOtherCountGroup is empty, so
    /// CheckChengJiu(OtherCount) looks at nothing.
    /// </summary>
    private MissionCondition.missionType[]
        arrPlayerControlGroup = new MissionCondition.missionType[] 
        {
            MissionCondition.missionType.TiaoYue, 
            MissionCondition.missionType.DiHua, 
            MissionCondition.missionType.DuoGuoZhangAi 
        },
        arrPlayerActionGroup = new MissionCondition.missionType[]
        {
            MissionCondition.missionType.FuHuoCiShu,
            MissionCondition.missionType.ShiFangJiNeng,
            MissionCondition.missionType.JueSeSiWang,
            MissionCondition.missionType.ShiFangJiNeng_2,
        },
        arrEarnItemGroup = new MissionCondition.missionType[]
        {
            MissionCondition.missionType.ChiJinBi,
            MissionCondition.missionType.ShouJiDaoJu,
            MissionCondition.missionType.ChiNengLiangDou,
        },
        arrKillEnemyGroup = new MissionCondition.missionType[]
        {
            MissionCondition.missionType.JiShaGuaiWu,
            MissionCondition.missionType.JiShaBOSS
        },
        arrOtherCountGroup = new MissionCondition.missionType[] {};

    /// <summary>
    /// Daily mission rows with columns in Enum_StarCondition order, each turned into one
    /// MissionCondition. InitMissionData sets this field to null once the objects exist. Some IDs
    /// appear on more than one row; GetNewMission and LoadMissionData both use the first row that
    /// carries a given ID.
    /// </summary>
    private string[,] MISSION_RICHANG = new string[,] 
        {
            { "10001", "疯狂跳跃", "跳跃10次", "91", "10", string.Empty, "0", string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },
            { "10002", "疯狂跳跃", "跳跃20次", "91", "20", string.Empty, "0", string.Empty, "1-100", "0", "300", "40019*2", "0", "1", "1", "150", "2000" },
            { "20001", "疯狂跳跃", "跳跃30次", "91", "30", string.Empty, "0", string.Empty, "1-100", "0", "300", "20001*1", "0", "1", "1", "100", "2000" },
            { "20002", "疯狂跳跃", "跳跃100次", "91", "100", string.Empty, "0", string.Empty, "1-100", "0", "600", "20005*1", "0", "1", "1", "150", "2000" },

            { "30001", "疯狂跳跃", "跳跃200次", "91", "200", string.Empty, "0", string.Empty, "1-100", "0", "600", "20002*1", "0", "1", "1", "200", "4000" },
            { "30002", "疯狂跳跃", "跳跃300次", "91", "300", string.Empty, "0", string.Empty, "1-100", "0", "600", "20002*1", "0", "1", "1", "200", "4000" },
            { "10003", "疯狂跳跃", "单关跳跃10次", "91", "10", string.Empty, "0", string.Empty, "1-100", "0", "600", "20001*1", "0", "0", "1", "100", "6000" },
            { "10004", "疯狂跳跃", "单关跳跃20次", "91", "20", string.Empty, "0", string.Empty, "1-100", "0", "600", "40019*1", "0", "0", "2", "100", "6000" },
     
            { "20003", "疯狂跳跃", "单关跳跃40次", "91", "40", string.Empty, "0", string.Empty, "1-100", "0", "600", "40019*2", "0", "0", "2", "150", "6000" },
            { "30003", "疯狂跳跃", "单关跳跃100次", "91", "60", string.Empty, "0", string.Empty, "1-100", "0", "600", "20005*1", "0", "0", "3", "150", "6000" },
            { "10005", "疯狂下滑", "疯狂下滑过10次", "92", "10", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },
            { "10006", "疯狂下滑", "疯狂下滑过20次", "92", "20", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },

            { "20004", "疯狂下滑", "疯狂下滑过30次", "92", "30", string.Empty, "1", string.Empty, "1-100", "0", "200", "40019*2", "0", "1", "1", "150", "2000" },
            { "20005", "疯狂下滑", "疯狂下滑过100次", "92", "100", string.Empty, "1", string.Empty, "1-100", "0", "300", "40019*2", "0", "1", "1", "150", "2000" },
            { "30004", "疯狂下滑", "疯狂下滑过200次", "92", "200", string.Empty, "1", string.Empty, "1-100", "0", "400", "20002*1", "0", "1", "1", "100", "4000" },
            { "30005", "疯狂下滑", "疯狂下滑过300次", "92", "300", string.Empty, "1", string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "1", "150", "4000" },

            { "10007", "疯狂下滑", "单关疯狂下滑5次", "92", "5", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "6000" },
            { "10008", "疯狂下滑", "单关疯狂下滑10次", "92", "10", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "2", "100", "6000" },
            { "20006", "疯狂下滑", "单关疯狂下滑20次", "92", "20", string.Empty, "1", string.Empty, "1-100", "0", "300", "20001*1", "0", "0", "2", "100", "6000" },
            { "30006", "疯狂下滑", "单关疯狂下滑30次", "92", "30", string.Empty, "1", string.Empty, "1-100", "0", "300", "40019*2", "0", "0", "3", "150", "6000" },

            { "10009", "收集金币", "单关收集20个金币", "93", "20", "19", string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "2000" },
            { "10010", "收集金币", "单关收集50个金币", "93", "50", "19", string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "2000" },
            { "20007", "收集金币", "单关收集100个金币", "93", "100", "19", string.Empty, string.Empty, "1-100", "0", "300", "20002*1", "0", "0", "1", "200", "2000" },
            { "30007", "收集金币", "单关收集120个金币", "93", "120", "19", string.Empty, string.Empty, "1-100", "0", "300", "20003*1", "0", "0", "2", "300", "2000" },

            { "10011", "收集金币", "收集20个金币", "93", "20", "19", string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },
            { "10012", "收集金币", "收集50个金币", "93", "50", "19", string.Empty, string.Empty, "1-100", "0", "200", "40019*2", "0", "1", "1", "150", "2000" },
            { "20008", "收集金币", "收集100个金币", "93", "100", "19", string.Empty, string.Empty, "1-100", "0", "200", "20002*1", "0", "1", "1", "100", "2000" },
            { "20009", "收集金币", "收集200个金币", "93", "200", "19", string.Empty, string.Empty, "1-100", "0", "300", "20002*1", "0", "1", "1", "100", "4000" },
            { "30008", "收集金币", "收集300个金币", "93", "300", "19", string.Empty, string.Empty, "1-100", "0", "300", "40019*4", "0", "1", "2", "500", "4000" },
            { "30009", "收集金币", "收集500个金币", "93", "500", "19", string.Empty, string.Empty, "1-100", "0", "400", "20003*1", "0", "1", "3", "300", "4000" },        

            { "10013", "涅槃", "死亡达到5次", "98", "5", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "1", "150", "2000" },
            { "20010", "涅槃", "死亡达到10次", "98", "10", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "2", "150", "2000" },
            { "30010", "涅槃", "死亡达到15次", "98", "15", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "2", "150", "4000" },

            { "10014", "争分夺秒", "任意一关60秒通关", "10", "60", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "4000" },
            { "20011", "争分夺秒", "任意一关40秒通关", "10", "40", string.Empty, string.Empty, string.Empty, "1-100", "0", "2000", "20003*1", "0", "0", "1", "300", "4000" },
            { "30011", "争分夺秒", "任意一关30秒通关", "10", "30", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20002*1", "0", "0", "2", "200", "4000" },

            { "10015", "疯狂闪避", "移动闪避100次", "11", "100", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "1", "150", "6000" },
            { "20012", "疯狂闪避", "移动闪避200次", "11", "200", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "1", "150", "6000" },
            { "30012", "疯狂闪避", "移动闪避500次", "11", "500", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20004*1", "0", "1", "2", "150", "6000" },
            
            { "10016", "冲刺加力", "释放过10次技能", "15", "10", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "1", "150", "6000" },
            { "20013", "冲刺加力", "释放过20次技能", "15", "20", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "2", "150", "2000" },
            { "30013", "冲刺加力", "释放过50次技能", "15", "50", string.Empty, string.Empty, string.Empty, "1-100", "0", "300", "20004*1", "0", "1", "2", "150", "2000" },

            { "10017", "能量应援", "获得1000个能量豆", "19", "1000", "15", string.Empty, string.Empty, "1-100", "0", "200", "20002*1", "0", "1", "1", "200", "2000" },
            { "20014", "能量应援", "获得2000个能量豆", "19", "2000", "15", string.Empty, string.Empty, "1-100", "0", "400", "20002*1", "0", "1", "1", "200", "2000" },
            { "30014", "能量应援", "获得3000个能量豆", "19", "3000", "15", string.Empty, string.Empty, "1-100", "0", "500", "20003*1", "0", "1", "2", "300", "4000" },

            { "10018", "重生", "复活10次", "20", "10", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20005*5", "0", "1", "2", "750", "10000" },
            { "20015", "重生", "复活30次", "20", "30", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20005*10", "0", "1", "3", "1500", "15000" },
            { "30015", "重生", "复活50次", "20", "50", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20005*15", "0", "1", "3", "2250", "25000" },

            { "91001", "疯狂跳跃", "跳跃2次", "91", "2", string.Empty, "0", string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },
            { "91002", "疯狂跳跃", "跳跃10次", "91", "10", string.Empty, "0", string.Empty, "1-100", "0", "300", "40019*2", "0", "1", "1", "150", "2000" },
            { "91003", "疯狂跳跃", "跳跃20次", "91", "20", string.Empty, "0", string.Empty, "1-100", "0", "300", "20001*1", "0", "1", "1", "100", "2000" },
            { "91004", "疯狂跳跃", "跳跃100次", "91", "100", string.Empty, "0", string.Empty, "1-100", "0", "600", "20005*1", "0", "1", "1", "150", "2000" },

            { "91005", "疯狂跳跃", "跳跃200次", "91", "200", string.Empty, "0", string.Empty, "1-100", "0", "600", "20002*1", "0", "1", "1", "200", "4000" },
            { "91006", "疯狂跳跃", "跳跃300次", "91", "300", string.Empty, "0", string.Empty, "1-100", "0", "600", "20002*1", "0", "1", "1", "200", "4000" },
            { "91007", "疯狂跳跃", "单关跳跃5次", "91", "5", string.Empty, "0", string.Empty, "1-100", "0", "600", "20001*1", "0", "0", "1", "100", "6000" },
            { "91008", "疯狂跳跃", "单关跳跃10次", "91", "10", string.Empty, "0", string.Empty, "1-100", "0", "600", "40019*1", "0", "0", "2", "100", "6000" },

            { "91009", "疯狂跳跃", "单关跳跃20次", "91", "20", string.Empty, "0", string.Empty, "1-100", "0", "600", "40019*2", "0", "0", "2", "150", "6000" },
            { "91010", "疯狂跳跃", "单关跳跃50次", "91", "50", string.Empty, "0", string.Empty, "1-100", "0", "600", "20005*1", "0", "0", "3", "150", "6000" },
            { "92001", "疯狂下滑", "疯狂下滑过2次", "92", "2", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },
            { "92002", "疯狂下滑", "疯狂下滑过5次", "92", "5", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },

            { "92003", "疯狂下滑", "疯狂下滑过10次", "92", "10", string.Empty, "1", string.Empty, "1-100", "0", "200", "40019*2", "0", "1", "1", "150", "2000" },
            { "92004", "疯狂下滑", "疯狂下滑过30次", "92", "30", string.Empty, "1", string.Empty, "1-100", "0", "300", "40019*2", "0", "1", "1", "150", "2000" },
            { "92005", "疯狂下滑", "疯狂下滑过100次", "92", "100", string.Empty, "1", string.Empty, "1-100", "0", "400", "20002*1", "0", "1", "1", "100", "4000" },
            { "92006", "疯狂下滑", "疯狂下滑过200次", "92", "200", string.Empty, "1", string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "1", "150", "4000" },

            { "92007", "疯狂下滑", "单关疯狂下滑5次", "92", "5", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "6000" },
            { "92008", "疯狂下滑", "单关疯狂下滑10次", "92", "10", string.Empty, "1", string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "2", "100", "6000" },
            { "92009", "疯狂下滑", "单关疯狂下滑20次", "92", "20", string.Empty, "1", string.Empty, "1-100", "0", "300", "20001*1", "0", "0", "2", "100", "6000" },
            { "92010", "疯狂下滑", "单关疯狂下滑30次", "92", "30", string.Empty, "1", string.Empty, "1-100", "0", "300", "40019*2", "0", "0", "3", "150", "6000" },

            { "93001", "收集金币", "单关收集2个金币", "93", "2", "19", string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "2000" },
            { "93002", "收集金币", "单关收集5个金币", "93", "5", "19", string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "2000" },
            { "93003", "收集金币", "单关收集10个金币", "93", "10", "19", string.Empty, string.Empty, "1-100", "0", "300", "20002*1", "0", "0", "1", "200", "2000" },
            { "93004", "收集金币", "单关收集20个金币", "93", "20", "19", string.Empty, string.Empty, "1-100", "0", "300", "20003*1", "0", "0", "2", "300", "2000" },

            { "93005", "收集金币", "收集20个金币", "93", "20", "19", string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "1", "1", "100", "2000" },
            { "93006", "收集金币", "收集50个金币", "93", "50", "19", string.Empty, string.Empty, "1-100", "0", "200", "40019*2", "0", "1", "1", "150", "2000" },
            { "93007", "收集金币", "收集100个金币", "93", "100", "19", string.Empty, string.Empty, "1-100", "0", "200", "20002*1", "0", "1", "1", "100", "2000" },
            { "93008", "收集金币", "收集200个金币", "93", "200", "19", string.Empty, string.Empty, "1-100", "0", "300", "20002*1", "0", "1", "1", "100", "4000" },
            { "93009", "收集金币", "收集300个金币", "93", "300", "19", string.Empty, string.Empty, "1-100", "0", "300", "40019*4", "0", "1", "2", "500", "4000" },
            { "93010", "收集金币", "收集500个金币", "93", "500", "19", string.Empty, string.Empty, "1-100", "0", "400", "20003*1", "0", "1", "3", "300", "4000" },

            { "98001", "涅槃", "死亡达到5次", "98", "5", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "1", "150", "2000" },
            { "98002", "涅槃", "死亡达到10次", "98", "10", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "2", "150", "2000" },
            { "98003", "涅槃", "死亡达到15次", "98", "15", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20005*1", "0", "1", "2", "150", "4000" },

            { "10001", "争分夺秒", "任意一关100秒通关", "10", "100", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20001*1", "0", "0", "1", "100", "4000" },
            { "10002", "争分夺秒", "任意一关20秒通关", "10", "20", string.Empty, string.Empty, string.Empty, "1-100", "0", "2000", "20003*1", "0", "0", "1", "300", "4000" },
            { "10003", "争分夺秒", "任意一关50秒通关", "10", "50", string.Empty, string.Empty, string.Empty, "1-100", "0", "400", "20002*1", "0", "0", "2", "200", "4000" },

            { "11001", "疯狂闪避", "移动闪避100次", "11", "100", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "1", "150", "6000" },
            { "11002", "疯狂闪避", "移动闪避200次", "11", "200", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "1", "150", "6000" },
            { "11003", "疯狂闪避", "移动闪避500次", "11", "500", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20004*1", "0", "1", "2", "150", "6000" },

            { "15001", "无双乱舞", "释放过5次技能", "15", "5", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "1", "150", "6000" },
            { "15002", "无双乱舞", "释放过10次技能", "15", "10", string.Empty, string.Empty, string.Empty, "1-100", "0", "200", "20004*1", "0", "1", "2", "150", "2000" },
            { "15003", "无双乱舞", "释放过20次技能", "15", "20", string.Empty, string.Empty, string.Empty, "1-100", "0", "300", "20004*1", "0", "1", "2", "150", "2000" },

            { "19001", "能量应援", "获得1000个能量豆", "19", "1000", "15", string.Empty, string.Empty, "1-100", "0", "200", "20002*1", "0", "1", "1", "200", "2000" },
            { "19002", "能量应援", "获得2000个能量豆", "19", "2000", "15", string.Empty, string.Empty, "1-100", "0", "400", "20002*1", "0", "1", "1", "200", "2000" },
            { "19003", "能量应援", "获得3000个能量豆", "19", "3000", "15", string.Empty, string.Empty, "1-100", "0", "500", "20003*1", "0", "1", "2", "300", "4000" },

            { "20001", "重生", "复活10次", "20", "10", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20005*5", "0", "1", "2", "750", "10000" },
            { "20002", "重生", "复活30次", "20", "30", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20005*10", "0", "1", "3", "1500", "15000" },
            { "20003", "重生", "复活50次", "20", "50", string.Empty, string.Empty, string.Empty, "1-100", "0", "1000", "20005*15", "0", "1", "3", "2250", "25000" },
        };

    //每日任务分组，，，当做道具册和关卡挑战，，，根据 index_mission_num_max[3](每个分组大小) 做随机
    public string[,] MISSION_RICHANG_ORDER = new string[,]
        {   {"10006","20008","30004"},
            {"10004","20011","30008"},
            {"10011","20014","30009"},
            {"10004","20005","30011"},
            {"10003","20003","30001"},
            {"10008","20011","30009"},
            {"10004","20002","30010"},
            {"10005","20011","30009"},
            {"10003","20008","30002"},
            {"10005","20007","30014"},
            {"10004","20002","30012"},
            {"10017","20013","30005"},
            {"10011","20015","30006"},
            {"10009","20011","30002"},
            {"10014","20003","30001"},
            {"10006","20014","30010"},
            {"10002","20014","30009"},
            {"10003","20012","30007"},
            {"10012","20015","30003"},
            {"10007","20009","30015"},
            {"10010","20015","30010"},
            {"10012","20007","30008"},
            {"10001","20009","30012"},
            {"10010","20005","30008"},
            {"10016","20007","30005"},
            {"10018","20004","30002"},
            {"10001","20010","30009"},
            {"10012","20001","30001"},
            {"10009","20003","30007"},
            {"10001","20006","30015"},
            {"10006","20007","30013"},
            {"10003","20012","30001"},
            {"10006","20015","30006"},
            {"10018","20013","30005"},
            {"10002","20015","30004"},
            {"10009","20013","30004"},
            {"10001","20014","30003"},
            {"10003","20007","30015"},
            {"10011","20001","30001"},
            {"10001","20001","30006"},
            {"10014","20009","30012"},
            {"10001","20010","30002"},
            {"10008","20008","30009"},
            {"10018","20009","30003"},
            {"10009","20002","30008"},
            {"10013","20002","30008"},
            {"10006","20006","30006"},
            {"10006","20008","30014"},
            {"10018","20010","30005"},
            {"10002","20009","30008"},
            {"10006","20005","30008"},
            {"10006","20015","30012"},
            {"10012","20009","30007"},
            {"10004","20004","30011"},
            {"10011","20007","30002"},
            {"10001","20012","30001"},
            {"10003","20002","30003"},
            {"10013","20008","30015"},
            {"10018","20011","30009"},
            {"10001","20005","30008"},
            {"10012","20014","30012"},
            {"10005","20006","30007"},
            {"10008","20012","30002"},
            {"10008","20003","30001"},
            {"10006","20011","30007"},
            {"10018","20004","30003"},
            {"10017","20010","30005"},
            {"10017","20009","30010"},
            {"10009","20013","30003"},
            {"10008","20005","30010"},
            {"10005","20002","30012"},
            {"10007","20009","30008"},
            {"10011","20014","30014"},
            {"10010","20011","30008"},
            {"10002","20008","30006"},
            {"10007","20005","30002"},
            {"10002","20002","30015"},
            {"10005","20001","30001"},
            {"10003","20004","30013"},
            {"10007","20003","30009"},
            {"10002","20015","30001"},
            {"10008","20010","30010"},
            {"10018","20003","30012"},
            {"10017","20001","30005"},
            {"10005","20007","30014"},
            {"10005","20012","30009"},
            {"10014","20015","30001"},
            {"10013","20012","30010"},
            {"10001","20011","30002"},
            {"10009","20015","30012"},
            {"10005","20014","30015"},
            {"10002","20005","30008"},
            {"10008","20012","30015"},
            {"10012","20002","30014"},
            {"10006","20013","30014"},
            {"10003","20013","30004"},
            {"10007","20007","30001"},
            {"10007","20009","30015"},
            {"10015","20010","30006"},
            {"10004","20015","30009"},
            {"10006","20015","30010"},
            {"10013","20004","30003"},
            {"10009","20013","30010"},
            {"10005","20012","30013"},
            {"10004","20001","30002"},
            {"10018","20006","30014"},
            {"10015","20010","30007"},
            {"10018","20005","30011"},
            {"10006","20009","30012"},
            {"10009","20012","30013"},
            {"10009","20010","30006"},
            {"10007","20012","30015"},
            {"10004","20006","30001"},
            {"10016","20013","30012"},
            {"10018","20012","30015"},
            {"10003","20012","30012"},
            {"10002","20003","30013"},
            {"10004","20009","30014"},
            {"10010","20007","30014"},
            {"10006","20002","30015"},
            {"10017","20004","30010"},
            {"10008","20013","30010"},
            {"10009","20009","30010"},
            {"10011","20015","30014"},
            {"10010","20015","30007"},
            {"10018","20003","30014"},
            {"10005","20005","30003"},
            {"10002","20008","30003"},
            {"10002","20007","30013"},
            {"10002","20002","30008"},
            {"10012","20001","30006"},
            {"10004","20011","30005"},
            {"10001","20013","30003"},
            {"10014","20009","30003"},
            {"10001","20005","30009"},
            {"10008","20005","30015"},
            {"10017","20013","30006"},
            {"10002","20004","30009"},
            {"10007","20010","30013"},
            {"10014","20009","30007"},
            {"10013","20001","30007"},
            {"10017","20001","30015"},
            {"10011","20004","30004"},
            {"10007","20001","30011"},
            {"10013","20012","30009"},
            {"10018","20005","30001"},
            {"10001","20004","30005"},
            {"10002","20015","30003"},
            {"10006","20010","30002"},
            {"10016","20010","30004"},
            {"10006","20004","30013"},
            {"10011","20015","30003"},
            {"10009","20013","30003"},
            {"10009","20003","30009"},
            {"10002","20011","30002"},
            {"10015","20004","30015"},
            {"10017","20004","30011"},
            {"10006","20009","30015"},
            {"10010","20012","30009"},
            {"10013","20011","30004"},
            {"10008","20012","30006"},
            {"10002","20010","30004"},
            {"10017","20008","30015"},
            {"10016","20004","30014"},
            {"10013","20012","30009"},
            {"10016","20007","30003"},
            {"10003","20011","30003"},
            {"10004","20007","30014"},
            {"10001","20002","30006"},
            {"10001","20014","30002"},
            {"10002","20001","30006"},
            {"10007","20006","30004"},
            {"10004","20015","30003"},
            {"10013","20003","30010"},
            {"10010","20004","30007"},
            {"10009","20011","30007"},
            {"10001","20014","30002"},
            {"10004","20003","30012"},
            {"10013","20008","30004"},
            {"10012","20010","30002"},
            {"10007","20007","30003"},
            {"10011","20014","30010"},
            {"10018","20015","30003"},
            {"10001","20001","30013"},
            {"10013","20001","30013"},
            {"10006","20012","30002"},
            {"10001","20008","30005"},
            {"10011","20003","30007"},
            {"10008","20015","30009"},
            {"10009","20014","30002"},
            {"10001","20013","30005"}
        };

    //7天签到的奖励物品和数量
    public string[] LOGIN_REWARD = new string[]
        {
            "20005*1", "40021*1", "40019*9", "40010*9", "40023*1", "40011*9", "40024*1"
        };

    /// <summary>
    /// Achievement rows with the same 17 columns as MISSION_RICHANG. InitChengJiuData builds one
    /// MissionCondition per row and then sets this public field to null, so outside code cannot
    /// read it after construction.
    /// </summary>
    public string[,] arrChengJiuData = new string[,]
        {
            { "91001", "疯狂跳跃", "跳跃达到200次", "91", "200", string.Empty, "0", string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "50" },
            { "91002", "疯狂跳跃", "跳跃达到500次", "91", "500", string.Empty, "0", string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "75" },
            { "91003", "疯狂跳跃", "跳跃达到1000次", "91", "1000", string.Empty, "0", string.Empty, "1-100", "30", "0", "0", "0", "1", "0", "0", "100" },

            { "92001", "疯狂下滑", "下滑达到200次", "92", "200", string.Empty, "1", string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "50" },
            { "92002", "疯狂下滑", "下滑达到600次", "92", "600", string.Empty, "1", string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "75" },
            { "92003", "疯狂下滑", "下滑达到1200次", "92", "1200", string.Empty, "1", string.Empty, "1-100", "30", "0", "0", "0", "1", "0", "0", "100" },

            { "93001", "金币狂人", "累积获得200个金币", "93", "200", "19", string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "50" },
            { "93002", "金币狂人", "累积获得800个金币", "93", "800", "19", string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "75" },
            { "93003", "金币狂人", "累积获得2500个金币", "93", "2500", "19",string.Empty, string.Empty, "1-100", "30", "0", "0", "0", "1", "0", "0", "100" },

            { "95001", "收集道具", "累积获得50个道具", "95", "50", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "25" },
            { "95002", "收集道具", "累积获得180个道具", "95", "180", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },
            { "95003", "收集道具", "累积获得500个道具", "95", "500", string.Empty, string.Empty, string.Empty, "1-100", "30", "0", "0", "0", "1", "0", "0", "100" },

            { "97001", "我爱追击", "累积登录5天", "97", "5", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "25" },
            { "97002", "我爱追击", "累积登录10天", "97", "10", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },
            { "97003", "我爱追击", "累积登录15天", "97", "15", string.Empty, string.Empty, string.Empty, "1-100", "30", "0", "0", "0", "1", "0", "0", "100" },

            { "98001", "涅槃重生", "累积死亡20次", "98", "20", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "25" },
            { "98002", "涅槃重生", "累积死亡40次", "98", "40", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "50" },
            { "98003", "涅槃重生", "累积死亡60次", "98", "60", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "100" },

            { "11001", "闪避达人", "累积躲闪障碍物300次", "11", "300", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "25" },
            { "11002", "闪避达人", "累积躲闪障碍物800次", "11", "800", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },
            { "11003", "闪避达人", "累积躲闪障碍物2000次", "11", "2000", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "100" },

            { "18001", "解锁达人", "累积解锁5个关卡", "18", "5", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "50" },
            { "18002", "解锁达人", "累积解锁10个关卡", "18", "10", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "50" },
            { "18003", "解锁达人", "累积解锁15个关卡", "18", "15", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },
            { "18004", "解锁达人", "累积解锁20个关卡", "18", "20", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },

            { "19001", "变身达人", "累积获得800个能量豆", "19", "800", "15", string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "25" },
            { "19002", "变身达人", "累积获得1500个能量豆", "19", "1500", "15", string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },
            { "19003", "变身达人", "累积获得3000个能量豆", "19", "3000", "15", string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "100" },
            { "19004", "变身达人", "累积获得5000个能量豆", "19", "5000", "15", string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "200" },

            { "20001", "不死鸟", "累积复活过10次", "20", "10", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "100" },
            { "20002", "不死鸟", "累积复活过20次", "20", "20", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "100" },
            { "20003", "不死鸟", "累积复活过30次", "20", "30", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "100" },
            { "20004", "不死鸟", "累积复活过40次", "20", "40", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "100" },

            { "22001", "道具大师", "任意道具累积升级3次", "22", "3", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "25" },
            { "22002", "道具大师", "任意道具累积升级6次", "22", "6", string.Empty, string.Empty, string.Empty, "1-100", "5", "0", "0", "0", "1", "0", "0", "25" },
            { "22003", "道具大师", "任意道具累积升级9次", "22", "9", string.Empty, string.Empty, string.Empty, "1-100", "15", "0", "0", "0", "1", "0", "0", "50" },

            { "31001", "超远达人", "排名达到第1名", "31", "1", string.Empty, string.Empty, string.Empty, "1-100", "500", "0", "0", "0", "1", "0", "0", "250" },
            { "31002", "超远达人", "排名达到第2名", "31", "2", string.Empty, string.Empty, string.Empty, "1-100", "400", "0", "0", "0", "1", "0", "0", "100" },
            { "31003", "超远达人", "排名达到第3名", "31", "3", string.Empty, string.Empty, string.Empty, "1-100", "300", "0", "0", "0", "1", "0", "0", "50" },
            { "31004", "超远达人", "排名达到第10名", "31", "10", string.Empty, string.Empty, string.Empty, "1-100", "200", "0", "0", "0", "1", "0", "0", "25" },
            { "31005", "超远达人", "排名达到第20名", "31", "20", string.Empty, string.Empty, string.Empty, "1-100", "100", "0", "0", "0", "1", "0", "0", "25" },
            { "31006", "超远达人", "排名达到第50名", "31", "50", string.Empty, string.Empty, string.Empty, "1-100", "50", "0", "0", "0", "1", "0", "0", "25" },
            { "31007", "超远达人", "排名达到第100名", "31", "100", string.Empty, string.Empty, string.Empty, "1-100", "40", "0", "0", "0", "1", "0", "0", "25" },
            { "31008", "超远达人", "排名达到第200名", "31", "200", string.Empty, string.Empty, string.Empty, "1-100", "30", "0", "0", "0", "1", "0", "0", "25" },
            { "31009", "超远达人", "排名达到第300名", "31", "300", string.Empty, string.Empty, string.Empty, "1-100", "20", "0", "0", "0", "1", "0", "0", "25" },
        };

    /// <summary>
    /// Builds everything in a fixed order: the shared achievement counters first, then the daily
    /// missions, then the achievements, each loaded from PlayerPrefs as it is built.
    /// </summary>
    public MissionData()
    {
        dataChengJiu = new CollectData();
        listUpdate = new List<CollectData>();
        // Registering dataChengJiu before any mission data makes it the first object AddOtherCount
        // updates.
        AddCollectDataToList(dataChengJiu);

        // InitMissionData has to come first. Each init method sets
        // GodBLL.ins.enum_MissionType_Load before building its own objects, so the achievement
        // value is the one left in place afterwards.
        InitMissionData();
        InitChengJiuData();

        // Runs after both source tables have been set to null by the init methods.
        GC.Collect();
    }

    /// <summary>
    /// Adds data to listUpdate unless it is null or already present, so one progress object never
    /// receives the same delta twice in a single AddOtherCount call.
    /// </summary>
    private void AddCollectDataToList(CollectData data)
    {
        if (data == null)
        {
            return;
        }
        if (!listUpdate.Contains(data))
        {
            listUpdate.Add(data);
        }
    }

    /// <summary>
    /// Stops data from receiving counter deltas; null or unlisted data is ignored.
    /// </summary>
    public void RemoveCollectDataInList(CollectData data)
    {
        if (data == null)
        {
            return;
        }
        if (listUpdate.Contains(data))
        {
            listUpdate.Remove(data);
        }
    }

    #region 日常任务

    #region 刷新任务

    /// <summary>
    /// Builds listMissionData from MISSION_RICHANG, transposes MISSION_RICHANG_ORDER into
    /// missionRichangOrder while counting the filled cells per level, then loads or picks the
    /// current missions. Both source tables are set to null here, so a second call on the same
    /// instance fails at GetLength on a null array.
    /// </summary>
    public void InitMissionData()
    {
        listMissionData = new List<MissionCondition>();
        // Set before the MissionCondition objects are built; InitChengJiuData changes it again
        // later.
        GodBLL.ins.enum_MissionType_Load = GodBLL.Enum_MissionType_Load.日常任务;

        MissionCondition con = null;
        int length = MISSION_RICHANG.GetLength(0);
        for (int i = 0; i < length; i++)
        {
            //生成任务对象
            con = new MissionCondition(MISSION_RICHANG, i);
            // List position follows table row, which fixes which duplicate ID is found first.
            listMissionData.Add(con);
        }

        // The field holds the size of the whole daily pool, not the number of slots.
        iMissionNum = listMissionData.Count;

        MISSION_RICHANG = null;

        // The counts restart at zero because the loop below only adds to them.
        index_mission_num_max[0] = 0;
        index_mission_num_max[1] = 0;
        index_mission_num_max[2] = 0;

        length = MISSION_RICHANG_ORDER.GetLength(0);
        // Source rows become columns here: one row per level, one column per source row.
        missionRichangOrder = new string[bDaliyMissionNum, length];

        // The source must have at least bDaliyMissionNum columns, since level i reads column i.
        // For example, source row 0 {"10006","20008","30004"} gives
        // missionRichangOrder[0,0]="10006", [1,0]="20008" and [2,0]="30004".
        for (int i = 0; i < missionRichangOrder.GetLength(0); i++)
        {
            for (int j = 0; j < length; j++)
            {
                // Empty cells are left out of the count and leave null in the target. The count
                // equals the last usable index plus one only while every empty cell of a column
                // comes after its filled ones.
                if (!string.IsNullOrEmpty(MISSION_RICHANG_ORDER[j, i]))
                {
                    index_mission_num_max[i] += 1;
                    missionRichangOrder[i, j] = MISSION_RICHANG_ORDER[j, i];
                }
            }
        }
        MISSION_RICHANG_ORDER = null;

        // Must come last, because it needs listMissionData and missionRichangOrder in place.
        InitCurrentMission();
    }

    /// <summary>
    /// Starts from an array of empty slots and fills it from PlayerPrefs; when nothing was saved,
    /// it sets every level back to row 0 and picks new missions.
    /// </summary>
    public void InitCurrentMission()
    {
        arrCurrentMissionData = new MissionCondition[bDaliyMissionNum];

        // LoadMissionData returns true whenever KeyMissionID exists, even if some slots end up
        // null.
        bool load = LoadMissionData();

        if (!load)
        {
            ResetOrderMission();

            CreateAllMission();
        }
    }

    #endregion

    /// <summary>
    /// 重置 index
    /// </summary>
    public void ResetOrderMission()
    {
        // Written for exactly three slots, as is GetNewMission's rejection of levels above 2; a
        // different bDaliyMissionNum needs both changed.
        index_mission_order[0] = 0;
        index_mission_order[1] = 0;
        index_mission_order[2] = 0;
    }

    /// <summary>
    /// 生成当日任务
    /// </summary>
    public void CreateAllMission()
    {
        // Each slot is refilled from its level's stored row index, which is not advanced here;
        // straight after ResetOrderMission all three levels read row 0, giving IDs 10006, 20008
        // and 30004.
        for (int len = 0; len < arrCurrentMissionData.Length; len++)
        {
            if (arrCurrentMissionData[len] != null)
            {
                // The outgoing progress is cleared and unregistered so it stops collecting deltas.
                // Setting dataMission to null on the shared list entry means that if the same
                // mission is chosen again, GetNewMission gives it a new CollectData.
                arrCurrentMissionData[len].dataMission.ResetAll();
                RemoveCollectDataInList(arrCurrentMissionData[len].dataMission);
                arrCurrentMissionData[len].dataMission = null;
            }

            //必须伴随 ResetAll 随机一个新的任务给玩家
            arrCurrentMissionData[len] = GetNewMission(len, index_mission_order[len]);

            if (arrCurrentMissionData[len] != null)
            {
                // GetNewMission has already registered this data; AddCollectDataToList skips
                // objects it already holds, so nothing is added twice.
                AddCollectDataToList(arrCurrentMissionData[len].dataMission);
            }
        }

        //保存数据
        SaveMissionData(false);

        //不再做特殊处理
        string missionKey = Enum_PlayerPrefsKey.KeyMissionData.ToString();
        // The save above wrote only IDs and flags; deleting KeyMissionData stops LoadMissionData
        // from applying the old missions' progress to the new ones.
        PlayerPrefs.DeleteKey(missionKey);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Puts con into slot index after unregistering the previous occupant's data. Con's own data is
    /// not registered and nothing is saved, so con receives counter deltas only if its data is
    /// already in listUpdate, as it is when con came from GetNewMission. An index outside the array
    /// throws.
    /// </summary>
    public void SetNewMission(MissionCondition con, int index)
    {
        if (arrCurrentMissionData[index] != null && arrCurrentMissionData[index].dataMission != null)
        {
            RemoveCollectDataInList(arrCurrentMissionData[index].dataMission);
        }

        arrCurrentMissionData[index] = con;
    }

    /// <summary>
    /// Looks up the ID for level missionLevel at row index, resets that mission's progress, marks
    /// it unfinished, registers its data and saves the three row indexes. Returns null for a level
    /// outside 0 to 2, or when no entry in listMissionData has the ID.
    /// </summary>
    public MissionCondition GetNewMission(int missionLevel, int index)
    {
        //难度级别错误
        if (missionLevel < 0 || missionLevel > 2)
        {
            return null;
        }

        // An index past the filled part of the column is replaced by ConstTools.RandomInRange(5,
        // 10), so selection jumps back into that range instead of running off the column.
        if (index >= index_mission_num_max[missionLevel])
        {
            index = ConstTools.RandomInRange(5, 10);
        }

        // The row is recorded before the lookup, so it stays in the field even when the lookup
        // fails, but it reaches PlayerPrefs only on success. int.Parse on the next line throws if
        // the cell is null.
        index_mission_order[missionLevel] = index;

        //根据 missionLevel + index 计算出任务ID
        int id = int.Parse(missionRichangOrder[missionLevel, index]);

        //获得 任务内容
        for (int len = 0; len < listMissionData.Count; len++)
        {
            // A linear search; the first entry with the ID is used.
            if (listMissionData[len].iID == id)
            {
                MissionCondition newCon = listMissionData[len];

                //生成任务的完成度
                if (newCon.dataMission == null)
                {
                    newCon.dataMission = new CollectData();
                }
                else
                {
                    // An existing CollectData is cleared, not replaced, so the same object stays
                    // in listUpdate.
                    newCon.dataMission.ResetAll();
                }
                AddCollectDataToList(newCon.dataMission);
                // A reused list entry could still be marked finished from an earlier day, so the
                // flag is cleared here.
                newCon.attrFinish = false;

                //每次更换任务 存储相应的 任务order
                string missionIDOrder = string.Empty + index_mission_order[0] + '|' + index_mission_order[1] + '|' + index_mission_order[2];
                // Rows 0, 3 and 7 are stored as "0|3|7", which LoadMissionData splits on '|'.
                PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyMissionID_Order.ToString(), missionIDOrder);
                PlayerPrefs.Save();

                return newCon;
            }
        }
        return null;
    }

    /// <summary>
    /// 返回任务进度字符串
    /// </summary>
    /// <param name="con"></param>
    /// <param name="showAll"></param>
    /// <returns></returns>
    public string GetMissionRiChang(MissionCondition con, bool showAll)
    {
        // Returns "error" for null. Otherwise it returns the coloured progress text, except that
        // with showAll false the five types in the switch return an empty string.
        if (con == null)
        {
            return "error";
        }

        if (!showAll)
        {
            switch (con.type)
            {
                case MissionCondition.missionType.TongGuanShiJian:
                case MissionCondition.missionType.ManXueTongGuan:
                case MissionCondition.missionType.SunXueYiDi:
                case MissionCondition.missionType.JiShaBOSS:
                case MissionCondition.missionType.JiShaBOSS_Time:
                    return string.Empty;
            }
        }

        StringBuilder sb = ChangeColorStringBuilder(con);
        return sb.ToString();
    }

    /// <summary>
    /// 重置当日任务信息，但不进行任务生成操作
    /// </summary>
    public void ResetNoAddUpMissionData()
    {
        MissionCondition con = null;
        int count = arrCurrentMissionData.Length;

        // Clears progress only for missions whose isAddUp is false and that are not yet finished;
        // finished and cumulative missions keep their data. Unlike CreateAllMission, the missions
        // in the slots stay the same.
        for (int i = 0; i < count; i++)
        {
            con = arrCurrentMissionData[i];

            if (con != null && !con.isAddUp)
            {
                if (con.dataMission != null)
                {
                    if (con.attrFinish)
                    {
                        continue;
                    }
                    else
                    {
                        con.dataMission.ResetAll();
                    }
                }
            }
        }

        // Saves IDs and progress together so the cleared counters persist.
        SaveMissionData(true);
    }

    #region 完成任务

    /// <summary>
    /// 检测并更新任务
    /// </summary>
    public void CheckMission()
    {
        // Recomputes every slot's finished flag and the finished count on each call. conditionNum
        // is passed by ref only because IsMeetCondition takes it; its value is not read here.
        missionFinshedNum = 0;

        MissionCondition con = null;
        int count = arrCurrentMissionData.Length;
        int conditionNum = 0;
        int condetionIndex = 0;
        bool dirty = false;

        for (int i = 0; i < count; i++)
        {
            con = arrCurrentMissionData[i];

            index_mission_over_bool[i] = false;

            // A mission already marked finished is counted without being tested again, so its
            // popup is raised only once.
            if (con != null && con.attrFinish)
            {
                index_mission_over_bool[i] = true;
                condetionIndex++;
                continue;
            }

            // A null slot, or one without progress data, counts as unfinished.
            if (con != null && con.dataMission != null)
            {
                if (con.IsMeetCondition(con.dataMission, ref conditionNum))
                {
                    //UI弹出提示
                    UiShowView(con);

                    // The flag stays set until GetNewMission or LoadMissionData changes it.
                    con.attrFinish = true;
                    index_mission_over_bool[i] = true;
                    condetionIndex++;
                    dirty = true;
                }
            }
        }

        // Every finished slot is counted, including ones finished on earlier passes.
        missionFinshedNum = condetionIndex;

        //如果有任务更新 则保存
        if (dirty)
        {
            SaveMissionData(true);
        }
    }
    #endregion

    #region 数据存储与读取

    /// <summary>
    /// 任务ID与完成状态存储于 KeyMissionID，
    /// 任务进度存储于 KeyMissionData
    /// </summary>
    public void SaveMissionData(bool saveAllData)
    {
        // Before InitCurrentMission has run the array is null, and nothing is written.
        if (arrCurrentMissionData == null)
        {
            return;
        }
        //存储 ID
        string missionIDKey = Enum_PlayerPrefsKey.KeyMissionID.ToString();

        //存储 进度
        StringBuilder sbID = new StringBuilder();
        string missionDataKey = Enum_PlayerPrefsKey.KeyMissionData.ToString();
        StringBuilder sbDetail = new StringBuilder();

        //保存任务进度数据
        int iMissionNum = arrCurrentMissionData.Length;
        // The local iMissionNum declared just above hides the field of the same name, so the field
        // keeps the pool size.
        MissionCondition con = null;
        string detail = null;

        // Builds two parallel strings with one entry per slot joined by '*'. KeyMissionID gets
        // "id|finished", such as "10006|0*20008|1*30004|0", and KeyMissionData gets whatever
        // GetMissionSaveData returns. An empty slot writes "error" to both, and LoadMissionData
        // skips it.
        for (int len = 0; len < iMissionNum; len++)
        {
            con = arrCurrentMissionData[len];
            if (con == null)
            {
                sbID.Append("error");
                sbDetail.Append("error");
            }
            else
            {
                sbID.Append(con.iID);
                sbID.Append('|');
                sbID.Append(con.attrFinish ? 1 : 0);

                detail = con.GetMissionSaveData();
                sbDetail.Append(detail);
            }

            // Separators go only between entries, so three slots give two '*' and Split('*')
            // yields three parts.
            if (len + 1 < iMissionNum)
            {
                sbID.Append('*');
                sbDetail.Append('*');
            }

        }
        PlayerPrefs.SetString(missionIDKey, sbID.ToString());

        // With saveAllData false only IDs and flags are written, and KeyMissionData keeps whatever
        // it held before.
        if (saveAllData)
        {
            PlayerPrefs.SetString(missionDataKey, sbDetail.ToString());
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Restores the slots in three steps: IDs and flags from KeyMissionID, progress from
    /// KeyMissionData if present, then row indexes from KeyMissionID_Order. Returns false only when
    /// KeyMissionID is absent; a non-numeric value makes int.Parse throw.
    /// </summary>
    private bool LoadMissionData()
    {
        string missionIDKey = Enum_PlayerPrefsKey.KeyMissionID.ToString();
        if (PlayerPrefs.HasKey(missionIDKey))
        {
            string missionIDData = PlayerPrefs.GetString(missionIDKey);

            string[] split = missionIDData.Split('*');

            MissionCondition con = null;
            int id = 0, finishi = 0;
            string[] str = null;
            int count = split.Length;
            for (int len = 0; len < count; len++)
            {
                // The part's position is the slot index, so an "error" part or an unknown ID
                // leaves that slot null. The saved string must have no more parts than there are
                // slots, or a valid ID would be written past the end of the array.
                if (!split[len].Equals("error"))
                {
                    str = split[len].Split('|');
                    if (str.Length > 1)
                    {
                        id = int.Parse(str[0]);
                        finishi = int.Parse(str[1]);
                        // FirstOrDefault returns the first entry with the ID, or null, which skips
                        // the slot.
                        con = listMissionData.FirstOrDefault(node => node.iID == id);
                        if (con != null)
                        {
                            con.attrFinish = (finishi == 1);
                            // Each loaded mission starts with empty progress, so a missing
                            // KeyMissionData leaves its counters at zero.
                            con.dataMission = new CollectData(); //数据可能为空 后面在生成
                            AddCollectDataToList(con.dataMission);
                            arrCurrentMissionData[len] = con;
                        }
                    }
                }
            }

            string detailKey = Enum_PlayerPrefsKey.KeyMissionData.ToString();

            //如果不存在数据  则重新开始 查询日常任务
            if (PlayerPrefs.HasKey(detailKey))
            {
                missionIDData = PlayerPrefs.GetString(detailKey);

                split = missionIDData.Split('*');
                // Mathf.Min ends the loop at the shorter of the saved parts and the slots, so
                // parts beyond the last slot are ignored.
                count = Mathf.Min(split.Length, arrCurrentMissionData.Length);
                for (int len = 0; len < count; len++)
                {
                    if (!split[len].Equals("error"))
                    {
                        // Progress is applied only to slots the first pass filled; a part for a
                        // null slot is dropped.
                        con = arrCurrentMissionData[len];

                        if (con != null)
                        {
                            Debug.Log("split[" + len + "] = " + split[len] + "  type: " + con.type);
                            con.ParseMissionSaveData(split[len]);
                            // Registered again after parsing; AddCollectDataToList does nothing if
                            // the same object is already listed.
                            AddCollectDataToList(con.dataMission);
                        }
                    }
                }
            }

            //每次更换任务 存储相应的 任务order
            missionIDData = null;
            missionIDData = PlayerPrefs.GetString(Enum_PlayerPrefsKey.KeyMissionID_Order.ToString());

            // With no saved order, every level starts again at row 0.
            if (string.IsNullOrEmpty(missionIDData))
            {
                ResetOrderMission();
            }
            else
            {
                str = missionIDData.Split('|');
                // Uses every part present, so the stored string must hold no more than three
                // numbers.
                for (int i = 0; i < str.Length; i++)
                {
                    index_mission_order[i] = int.Parse(str[i]);
                }
            }
            return true;
        }
        return false;
    }

    #endregion

    #region 完成提示

    /// <summary>
    /// Completion text that uses the target for both numbers: a target of 10 gives "10/10" inside
    /// the strColor_yellow tag, while ShiFangJiNeng_2 gives "9/10". The IsMeetCondition result and
    /// currentNum are not used in the text, and con must not be null.
    /// </summary>
    public StringBuilder MissionComplete_StringBuilder(MissionCondition con)
    {
        int currentNum = 0;
        con.IsMeetCondition(con.dataMission, ref currentNum);

        StringBuilder sb = new StringBuilder();

        string s = string.Empty;
        string s1 = string.Empty;

        if (con.type == MissionCondition.missionType.TongGuanShiJian || con.type == MissionCondition.missionType.JiShaBOSS_Time)
        {
			Debug.Log("1111111111111con.iConditionNum: " + con.iConditionNum);
            s = ConstValue.strColor_yellow + con.iConditionNum + "/" + con.iConditionNum + "[-]";
            sb.Append(s);
        }
        else if (con.type == MissionCondition.missionType.ShiFangJiNeng_2)
        {
			Debug.Log("22222222222con.iConditionNum: " + con.iConditionNum);
			s = ConstValue.strColor_yellow + (con.iConditionNum - 1) + "/" + con.iConditionNum + "[-]";
			sb.Append(s);
        }
        else
        {
			Debug.Log("33333333333con.iConditionNum: " + con.iConditionNum);
			s = ConstValue.strColor_yellow + con.iConditionNum + "/" + con.iConditionNum + "[-]";
            sb.Append(s);
        }

        return sb;
    }

    /// <summary>
    /// localString [00ff00]1/97[-] 或则 [ff0000]0[ffff00]/97[-]
    /// </summary>
    /// <param name="con"></param>
    /// <returns></returns>
    public string GetMissionState(MissionCondition con)
    {
        if (con == null)
        {
            return "error";
        }

        // Produces the same text as GetMissionRiChang with showAll true.
        StringBuilder sb = ChangeColorStringBuilder(con);
        return sb.ToString();
    }

    /// <summary>
    /// 不完成 红色|完成 绿 UI特殊处理
    /// </summary>
    /// <param name="con"></param>
    /// <returns></returns>
    private StringBuilder ChangeColorStringBuilder(MissionCondition con)
    {
        // Builds "count/target" text from the count IsMeetCondition writes to currentNum; each
        // coloured part is closed with "[-]". Which tag the count gets depends on how it compares
        // with iConditionNum, and that comparison depends on the type.
        int currentNum = 0;
        con.IsMeetCondition(con.dataMission, ref currentNum);

        StringBuilder sb = new StringBuilder();

        string s = string.Empty;
        string s1 = string.Empty;

        //任务特殊处理   ，，，，，显示的进度数量要自己改动
        if (con.type == MissionCondition.missionType.TongGuanShiJian || con.type == MissionCondition.missionType.JiShaBOSS_Time)
        {
            // For these two types a smaller count meets the target, so a count at or under it is
            // shown whole in the yellow tag. With target 60, a count of 45 gives "45/60"; a count
            // of 75 gives "75" in the red tag, "/", then "60" in the yellow tag.
            if (currentNum <= con.iConditionNum)
            {
                s = ConstValue.strColor_yellow + currentNum + "/" + con.iConditionNum + "[-]";
                sb.Append(s);
            }
            else
            {
                s = ConstValue.strColor_red + currentNum + "[-]";
                s1 = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
                sb.Append(s);
                sb.Append("/");
                sb.Append(s1);
            }
        }
        else if (con.type == MissionCondition.missionType.ShiFangJiNeng_2)
        {
            // For ShiFangJiNeng_2 the comparison runs the other way. With target 5, a count of 3
            // gives "3/5" in the yellow tag, and a count of 5 gives "5" in the red tag, "/", then
            // "5" in the yellow tag.
            if (currentNum < con.iConditionNum)
            {
                s = ConstValue.strColor_yellow + (currentNum) + "/" + con.iConditionNum + "[-]";
                sb.Append(s);

            }
            else
            {
                s = ConstValue.strColor_red + (currentNum) + "[-]";
                s1 = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
                sb.Append(s);
                sb.Append("/");
                sb.Append(s1);
            }
        }
        else
        {
            // For every other type, reaching the target gives the yellow tag. With target 10, a
            // count of 12 gives "12/10"; a count of 3 gives "3" in the red tag, "/", then "10" in
            // the yellow tag.
            if (currentNum >= con.iConditionNum)
            {
                s = ConstValue.strColor_yellow + currentNum + "/" + con.iConditionNum + "[-]";
                sb.Append(s);
            }
            else
            {
                s = ConstValue.strColor_red + currentNum + "[-]";
                s1 = ConstValue.strColor_yellow + con.iConditionNum + "[-]";
                sb.Append(s);
                sb.Append("/");
                sb.Append(s1);
            }
        }

        return sb;
    }
    #endregion

    #endregion

    #region 成就

    #region 成就初始化

    /// <summary>
    /// Builds listChengJiu and the per-type table from arrChengJiuData, sets that field to null,
    /// then applies the saved counters and states. Achievements of the same type share one list in
    /// table order.
    /// </summary>
    private void InitChengJiuData()
    {
        tableChengJiu = new Hashtable();
        listChengJiu = new List<MissionCondition>();

        // Set before the rows become objects; the constructor leaves this value in place.
        GodBLL.ins.enum_MissionType_Load = GodBLL.Enum_MissionType_Load.成就相关;

        //生成成就条目
        MissionCondition con = null;
        MissionCondition.missionType type;
        int length = arrChengJiuData.GetLength(0);
        List<MissionCondition> temp = null;
        for (int i = 0; i < length; i++)
        {
            con = new MissionCondition(arrChengJiuData, i);
            listChengJiu.Add(con);

            //构建成就 表
            type = con.type;
            // The first achievement of a type creates its list; later achievements of that type
            // are added to the same list.
            if (tableChengJiu.ContainsKey(type))
            {
                temp = tableChengJiu[type] as List<MissionCondition>;
            }
            else
            {
                temp = new List<MissionCondition>();
                tableChengJiu.Add(type, temp);
            }
            temp.Add(con);
        }
        // Calling this method again would fail on the null table.
        arrChengJiuData = null;

        // Loading runs after the table is built, because saved states are matched to existing
        // objects by iID.
        LoadChengJiuData();
    }

    #endregion

    #region 成就刷新

    /// <summary>
    /// 更新特定位置的成就  便于代码优化(减少不必要的成就条目检测)
    /// </summary>
    public void CheckChengJiu(Enum_ChengJiuCheckType type)
    {
        // Re-tests only the achievements whose type is in the chosen group, against the shared
        // dataChengJiu counters, and saves if any of them changed state.
        MissionCondition.missionType[] arrType = null;

        switch (type)
        {
            case Enum_ChengJiuCheckType.PlayerControl:
                arrType = arrPlayerControlGroup;
                break;

            case Enum_ChengJiuCheckType.PlayerAction:
                arrType = arrPlayerActionGroup;
                break;

            case Enum_ChengJiuCheckType.EarnItem:
                arrType = arrEarnItemGroup;
                break;

            case Enum_ChengJiuCheckType.KillEnemy:
                arrType = arrKillEnemyGroup;
                break;

            case Enum_ChengJiuCheckType.OtherCount:
                arrType = arrOtherCountGroup;
                break;
        }

        // A value with no case leaves arrType null, and the method ends without checking anything.
        if (arrType != null)
        {
            List<MissionCondition> temp = null;
            int groupCount = arrType.Length;
            int arrTempCount = 0;
            MissionCondition.missionType key;
            MissionCondition con = null;
            int currentNum = 0;
            bool dirty = false;

            for (int i = 0; i < groupCount; i++)
            {
                key = arrType[i];
                // Types that have no achievements are skipped.
                if (tableChengJiu.ContainsKey(key))
                {
                    temp = tableChengJiu[key] as List<MissionCondition>;
                    arrTempCount = temp.Count;
                    for (int j = 0; j < arrTempCount; j++)
                    {
                        con = temp[j];
                        // Only Unfinished entries are tested, so this never changes a Finished or
                        // claimed entry; currentNum is required by the call and its value is not
                        // used.
                        if (con.enumChengJiuState == MissionCondition.Enum_ChengJiuState.Unfinished && con.IsMeetCondition(dataChengJiu, ref currentNum))
                        {
                            con.enumChengJiuState = MissionCondition.Enum_ChengJiuState.Finished;
                            dirty = true;
                        }
                    }
                }
            }

            if (dirty)
            {
                SaveChengJiuData();
            }
        }
    }

    /// <summary>
    /// Re-tests every unfinished achievement against dataChengJiu, optionally re-sorts listChengJiu
    /// by state, and saves when something has finished.
    /// </summary>
    public void CheckAllChengJiu(bool sort)
    {
        int count = listChengJiu.Count;
        MissionCondition con = null;
        bool dirty = false;
        int currentNum = 0;

        for (int i = 0; i < count; i++)
        {
            con = listChengJiu[i];
            if (con.enumChengJiuState == MissionCondition.Enum_ChengJiuState.Unfinished && con.IsMeetCondition(dataChengJiu, ref currentNum))
            {
                con.enumChengJiuState = MissionCondition.Enum_ChengJiuState.Finished;
                dirty = true;
            }
        }

        if (sort)
        {
            // OrderBy sorts by the enum's underlying value and is stable, so achievements in the
            // same state keep their order; the field is replaced by the new list.
            var temp = listChengJiu.OrderBy(node => { return node.enumChengJiuState; });
            listChengJiu = temp.ToList();
        }

        if (dirty)
        {
            SaveChengJiuData();
        }
    }
    #endregion

    #region 领取成就
    /// <summary>
    /// Sets con to claimed, adds iAwardZuanShi of xiaozuanshi through Change_Num_ZuanShi, reports
    /// positive amounts through CountTools.UM_EarnCoin, and adds iPoint to attrChengJiu. Whatever
    /// state con was in is overwritten. Nothing is saved here, so the claimed state persists only
    /// after SaveChengJiuData or SaveAll. Returns false only when con is null.
    /// </summary>
    public bool LingQuChengJiu(MissionCondition con)
    {
        if (con == null)
        {
            return false;
        }

        //尝试领取
        con.enumChengJiuState = MissionCondition.Enum_ChengJiuState.YiLingQu;
        //领取奖励
        int pointNum = 0;
        // pointNum is passed by ref and not read afterwards.
        GodBLL.publicData.Change_Num_ZuanShi(Enum_ItemID.xiaozuanshi, con.iAwardZuanShi, true, ref pointNum);
        if (con.iAwardZuanShi > 0)
            CountTools.UM_EarnCoin(con.iAwardZuanShi, GA.BonusSource.成就奖励);

        GodBLL.publicData.attrChengJiu += con.iPoint;

        // The label shows the points added, not the diamond amount.
        PopupLabelBLL.ShowLabel(Vector3.zero, "成就 +" + con.iPoint, Color.green);

        return true;
    }

    #endregion

    #region 读写数据

    /// <summary>
    /// Writes the shared counters from GetAllSaveData under KeyChengJiuData, then every
    /// achievement's state under KeyChengJiuState as "id|state" entries joined by '*', such as
    /// "11001|2*11002|0", then calls PlayerPrefs.Save.
    /// </summary>
    public void SaveChengJiuData()
    {
        //保存统计数据
        string keyChengJiuData = Enum_PlayerPrefsKey.KeyChengJiuData.ToString();
        string data = dataChengJiu.GetAllSaveData();
        PlayerPrefs.SetString(keyChengJiuData, data);

        //保存状态数据
        int countChengJiu = listChengJiu.Count;
        MissionCondition con = null;
        StringBuilder sb = new StringBuilder();

        keyChengJiuData = Enum_PlayerPrefsKey.KeyChengJiuState.ToString();

        // Sorting by iID gives the same stored order however CheckAllChengJiu has arranged
        // listChengJiu.
        var temp = listChengJiu.OrderBy(node => { return node.iID; });
        List<MissionCondition> lists = temp.ToList();


        for (int j = 0; j < countChengJiu; j++)
        {
            con = lists[j];

            // A null entry writes nothing, including its separator.
            if (con != null)
            {
                sb.Append(con.iID);
                sb.Append('|');
                sb.Append((int)con.enumChengJiuState);
                if (j + 1 < countChengJiu)
                {
                    sb.Append('*');
                }
            }
        }

        PlayerPrefs.SetString(keyChengJiuData, sb.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Applies saved counters and states to the objects InitChengJiuData built; a missing key
    /// leaves the defaults. States are matched by iID, so the stored order does not matter and IDs
    /// no longer in the table are ignored.
    /// </summary>
    private void LoadChengJiuData()
    {
        //读取统计数据
        string keyChengJiuData = Enum_PlayerPrefsKey.KeyChengJiuData.ToString();
        string data = null;
        if (PlayerPrefs.HasKey(keyChengJiuData))
        {
            data = PlayerPrefs.GetString(keyChengJiuData);
            // ParseSaveData fills the existing dataChengJiu in place, so listUpdate keeps pointing
            // at the object it holds.
            dataChengJiu.ParseSaveData(data);
        }

        //读取状态数据
        keyChengJiuData = Enum_PlayerPrefsKey.KeyChengJiuState.ToString();
        if (PlayerPrefs.HasKey(keyChengJiuData))
        {
            data = PlayerPrefs.GetString(keyChengJiuData);

            if (!string.IsNullOrEmpty(data))
            {
                var temp = listChengJiu.OrderBy(node => { return node.iID; });
                List<MissionCondition> lists = temp.ToList();

                string[] split = data.Split('*');
                string[] dataTemp = null;
                MissionCondition con = null;
                int count = split.Length;
                int id = 0, d = 0;


                for (int i = 0; i < count; i++)
                {
                    dataTemp = split[i].Split('|');
                    // Parts without a '|' are skipped; a non-numeric ID or state makes int.Parse
                    // throw.
                    if (dataTemp.Length > 1)
                    {
                        id = int.Parse(dataTemp[0]);
                        d = int.Parse(dataTemp[1]);
                        con = lists.FirstOrDefault(node => { return node.iID == id; });

                        if (con != null)
                        {
                            // The stored integer is cast straight to the enum, so it should be a
                            // value SaveChengJiuData wrote.
                            con.enumChengJiuState = (MissionCondition.Enum_ChengJiuState)d;
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 成就界面  获取/显示数据
    /// <summary>
    /// 已经完成/未完成（不可完成）的成就数值 0/97
    /// </summary>
    /// <param name="con"></param>
    /// <returns></returns>
    public string GetChengJiuState(MissionCondition con)
    {
        // Progress text for an achievement as "count/target" with the count coloured; a negative
        // count from IsMeetCondition is shown as 0.
        if (con == null)
        {
            return "error";
        }

        int currentNum = 0;
        con.IsMeetCondition(dataChengJiu, ref currentNum);

        StringBuilder sb = new StringBuilder();

        if (currentNum < 0)
        {
            currentNum = 0;
        }

        // For PaiHangBang_MingCi a lower rank is better. With target 10, rank 7 gives "7" in the
        // green tag, rank 40 gives "40" in the red tag, and rank 150000 gives "10W+" in the red
        // tag; "/10" follows in each case.
        if (con.type == MissionCondition.missionType.PaiHangBang_MingCi)
        {
            if (currentNum <= con.iConditionNum)
            {
                sb.Append(ConstValue.strColor_green + currentNum + "[-]");
            }
            else if (currentNum >= 100000)
            {
                sb.Append(ConstValue.strColor_red + "10W+[-]");
            }
            else
            {
                sb.Append(ConstValue.strColor_red + currentNum + "[-]");
            }
        }
        else if (currentNum >= con.iConditionNum)
        {
            sb.Append("[00ff00]" + currentNum + "[-]");
        }
        else
        {
            sb.Append(ConstValue.strColor_red + currentNum + "[-]");
        }
        sb.Append("/");
        sb.Append(con.iConditionNum);

        return sb.ToString();
    }

    /// <summary>
    /// Returns the points con awards, or 0 when con is null.
    /// </summary>
    public ushort GetChengJiuPoint(MissionCondition con)
    {
        if (con == null)
        {
            return 0;
        }
        return con.iPoint;
    }

    #endregion

    #endregion

    #region 收集数据

    /// <summary>
    /// 计数器统计
    /// </summary>
    public void AddOtherCount(CollectData.Enum_CountType type, int delta)
    {
        // Passes the delta to every CollectData in listUpdate, so the achievement counters and
        // each active daily mission's counters move together. It then re-tests the OtherCount
        // achievements and the daily missions.
        int count = listUpdate.Count;
        for (int i = 0; i < count; i++)
        {
            listUpdate[i].AddOtherCount(type, delta);
        }

        // These calls go through GodBLL.missionData rather than this, so they act on that
        // instance's state.
        GodBLL.missionData.CheckChengJiu(Enum_ChengJiuCheckType.OtherCount);
        GodBLL.missionData.CheckMission();
    }

    /// <summary>
    /// Queues a popup with con.description; con must not be null.
    /// </summary>
    public void UiShowView(MissionCondition con)
    {
        GamePopupBLL.AddMissionFinishPopup("已完成", con.description);
    }

    #endregion

    #region 杂项

    /// <summary>
    /// Writes the daily mission IDs and progress, then the achievement counters and states, in one
    /// call.
    /// </summary>
    public void SaveAll()
    {
        SaveMissionData(true);
        SaveChengJiuData();
    }

    #endregion
}
