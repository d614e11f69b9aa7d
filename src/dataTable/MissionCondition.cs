/*
 * Holds one row of the mission or achievement table together with its progress. The constructor
 * reads each column at the index given by MissionData.Enum_StarCondition. IsMeetCondition reads a
 * count from a CollectData and compares it with iConditionNum. The two save methods turn
 * dataMission into text and back. The count is looked up by casting type to
 * CollectData.Enum_CountType, and that cast goes by number, so a mission type reads the count type
 * that has the same number.
 */
namespace dataTable
{
    /// <summary>
    /// 任务、成就表的一行与它的进度
    /// </summary>
    public class MissionCondition
    {
        /// <summary>
        /// 任务类型（值为表中 Type 列的编号）
        /// </summary>
        public enum missionType
        {
            TongGuanShiJian = 10,
            DuoGuoZhangAi = 11,
            JiShaGuaiWu = 12,
            JiShaBOSS = 13,
            ManXueTongGuan = 14,
            ShiFangJiNeng = 15,
            ShiFangJiNeng_2 = 16,
            SunXueYiDi = 17,
            ChiNengLiangDou = 19,
            FuHuoCiShu = 20,
            JiShaBOSS_Time = 21,
            PaiHangBang_MingCi = 31,
            TiaoYue = 91,
            DiHua = 92,
            ChiJinBi = 93,
            ShouJiDaoJu = 95,
            JueSeSiWang = 98,
        }

        /// <summary>
        /// MissonView shows the claim button only in Finished and the done mark only in YiLingQu.
        /// </summary>
        public enum Enum_ChengJiuState
        {
            Unfinished,
            Finished,
            YiLingQu,
        }

        public int iID;
        public string name;
        public string description;
        public missionType type;
        public int iConditionNum;
        public int iAwardZuanShi;
        public ushort iPoint;

        /// <summary>
        /// 累加（否则单关）
        /// </summary>
        public bool isAddUp;

        public CollectData dataMission;
        public Enum_ChengJiuState enumChengJiuState = Enum_ChengJiuState.Unfinished;

        private bool isFinish;
        public bool attrFinish
        {
            get { return isFinish; }
            set { isFinish = value; }
        }

        public MissionCondition(string[,] data, int row)
        {
            // int.Parse throws on an empty or non-numeric cell, so each numeric column of the row
            // must hold a number.
            iID = int.Parse(data[row, (int)MissionData.Enum_StarCondition.ID]);
            name = data[row, (int)MissionData.Enum_StarCondition.Name];
            description = data[row, (int)MissionData.Enum_StarCondition.Description];
            // A type number with no member here still casts without error and gives a value that
            // has no member name.
            type = (missionType)int.Parse(data[row, (int)MissionData.Enum_StarCondition.Type]);
            iConditionNum = int.Parse(data[row, (int)MissionData.Enum_StarCondition.Num]);
            iAwardZuanShi = int.Parse(data[row, (int)MissionData.Enum_StarCondition.AwardExp]);
            iPoint = ushort.Parse(data[row, (int)MissionData.Enum_StarCondition.AchievePoint]);

            //成就都是累加的
            isAddUp = GodBLL.ins.enum_MissionType_Load == GodBLL.Enum_MissionType_Load.成就相关
                || data[row, (int)MissionData.Enum_StarCondition.SingleStageOrAddUp].Equals("1");
        }

        /// <summary>
        /// 是否达成，currentNum 返回当前进度
        /// </summary>
        public bool IsMeetCondition(CollectData data, ref int currentNum)
        {
            // Null data counts as zero. With iConditionNum 3, a count of 3 sets currentNum to 3
            // and returns true, because the test is >=.
            currentNum = data == null ? 0 : data.GetCount((CollectData.Enum_CountType)type);
            return currentNum >= iConditionNum;
        }

        public string GetMissionSaveData()
        {
            return dataMission == null ? string.Empty : dataMission.GetAllSaveData();
        }

        public void ParseMissionSaveData(string data)
        {
            if (dataMission == null)
            {
                dataMission = new CollectData();
            }
            dataMission.ParseSaveData(data);
        }
    }
}
