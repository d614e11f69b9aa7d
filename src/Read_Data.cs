/*
 * Loads spreadsheet tables that ReadTools.ReadBTB hands back as string[row, column] grids and
 * stores their rows in the shared lists on GodBLL.publicData. ReadData_BTB passes SetDataMethod as
 * the callback together with an Enum_ReadType. SetDataMethod clears the target list for that type
 * and then calls the matching Init method, so loading a table again replaces its rows rather than
 * appending to them. Most Init methods copy each row verbatim into a node's string array. The item
 * table (TongJi) is instead parsed column by column into DaoJu_Node objects, which are then sorted
 * into lists by item type. Exceptions are logged and swallowed, so a failure leaves a list cleared
 * and only partly filled.
 */
using System;
using System.Collections.Generic;
using System.Text;

using dradevan.Tools;

public class Read_Data {
    /// <summary>
    /// Same characters as the '*' and ',' separators that the parsing methods below write as
    /// literals.
    /// </summary>
    private const char cut_1 = '*';
    private const char cut_2 = ',';

    public Read_Data() {
    }

    /*读取Excel后，将值赋值到变量上*/
    public Enum_TypeData enumTypeData;

    /// <summary>
    /// Any exception from ReadBTB or from the callback is only logged, so the caller cannot tell
    /// whether the load succeeded.
    /// </summary>
    public void ReadData_BTB(string fileName, Enum_ReadType type) {
        try {
            ReadTools.ReadBTB(fileName, SetDataMethod, type);
        } catch (System.Exception e) {
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>
    /// The grid is indexed [row, column]. The type chooses which list is cleared and refilled.
    /// </summary>
    public void SetDataMethod(string[,] data, Enum_ReadType type) {
        try {
            if (data != null) {
                // GetLength(0) is the row count and GetLength(1) is the column count.
                Debug.Log(type + "    data==== hang: " + data.GetLength(0) + "  lie: " + data.GetLength(1));
                switch (type) {
                case Enum_ReadType.读取道具:
                    //道具数据将归0
                    GodBLL.publicData.ClearDaoJu_List();
                    Text.arrItemName = null;
                    Text.arrItemMiaoShu = null;
                    Text.arrItemIconName = null;
                    TongJi(data);
                    break;
                case Enum_ReadType.额外任务:
                    GodBLL.publicData.ClearMission_List();
                    MissionOtherData(data);
                    break;
                case Enum_ReadType.关卡评星:
                    GodBLL.publicData.ClearStageStar_Mission_List();
                    Init_StageStar(data);
                    break;
                case Enum_ReadType.活动内容:
                    GodBLL.publicData.Clear_Active_Data_List();
                    Init_ActiveData(data);
                    break;
                case Enum_ReadType.主线任务:
                    GodBLL.publicData.ClearMissionMain_List();
                    // Runs after the main-mission list is cleared and before any rows are added.
                    GodBLL.publicData.Have_MissionMainPlayerPrefs();
                    Init_MissionMainData(data);
                    break;
                case Enum_ReadType.活动掉落:
                    GodBLL.publicData.Clear_Active_Data_List_Drop();
                    Init_ActiveData_New61(data);
                    break;
                case Enum_ReadType.活动转盘:
                    GodBLL.publicData.Clear_Active_Data_List_ZhuanPan();
                    Init_ActiveData_ZhuanPan_New61(data);
                    break;
                case Enum_ReadType.钻石掉落:
                    GodBLL.publicData.Clear_ZuanShi_Data_List_Drop();
                    Init_ZuanShiData(data);
                    break;
                case Enum_ReadType.商城出售:
                    GodBLL.publicData.list_ShangCheng_DaoJu_Data_NB.Clear();
                    Init_ShangChengData(data);
                    break;
                }
            } else {
                // A null grid only logs; the existing lists stay untouched because the clearing
                // happens inside the non-null branch.
                Debug.LogError(">>>>>>>>>>>>read data error!!!");
            }
        } catch (System.Exception e) {
            // If an Init method throws partway through, its list stays cleared and holds only the
            // rows before the failing one.
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>
    /// Every row, including row 0, becomes one node holding a copy of all of that row's columns; no
    /// header row is skipped.
    /// </summary>
    private void Init_MissionMainData(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            MissionMain_Data_Node node = new MissionMain_Data_Node();
            node.strMissionMainData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strMissionMainData[j] = data[i, j];
            }
            GodBLL.publicData.list_Mission_Main.Add(node);
        }
    }

    /// <summary>
    /// Stores each row as an Active_Data_Node in the turntable list, with no filtering or parsing.
    /// </summary>
    private void Init_ActiveData_ZhuanPan_New61(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            Active_Data_Node node = new Active_Data_Node();
            node.strStageStarData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strStageStarData[j] = data[i, j];
            }
            GodBLL.publicData.List_Active_Data_ZhuanPan.Add(node);
        }
    }

    /// <summary>
    /// Stores each shop row verbatim as a Read_Data_Node.
    /// </summary>
    private void Init_ShangChengData(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            Read_Data_Node node = new Read_Data_Node();
            node.strStageStarData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strStageStarData[j] = data[i, j];
            }
            GodBLL.publicData.list_ShangCheng_DaoJu_Data_NB.Add(node);
        }
    }

    private void Init_ZuanShiData(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            Read_Data_Node node = new Read_Data_Node();
            node.strStageStarData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strStageStarData[j] = data[i, j];
            }
            // The node is added before ParseGemData runs. If parsing throws, the unparsed node
            // stays in the list and the rows after it are never read.
            GodBLL.publicData.List_ZuanShi_Data.Add(node);
            if (node != null) {
                node.ParseGemData();
            }
        }

    }

    private void Init_ActiveData_New61(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            Active_Data_Node node = new Active_Data_Node();
            node.strStageStarData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strStageStarData[j] = data[i, j];
            }
            GodBLL.publicData.List_Active_Data_Drop.Add(node);
            // The node is added before ParseActivityData runs, so a parse failure leaves it in the
            // list unparsed.
            node.ParseActivityData();
        }
    }

    private void Init_ActiveData(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            Active_Data_Node node = new Active_Data_Node();
            node.strStageStarData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strStageStarData[j] = data[i, j];
            }
            // A row is kept only if its column 0 equals the ToString of some entry in
            // GodBLL.ins.List_Active_ser. For example, if that list holds 101, a row starting
            // "101" is kept. The break stops one row from being added twice.
            for (int l = 0; l < GodBLL.ins.List_Active_ser.Count; l++) {
                if (node.strStageStarData[0].Equals(GodBLL.ins.List_Active_ser[l].ToString())) {
                    GodBLL.publicData.List_Active_Data.Add(node);
                    break;
                }
            }
        }
    }

    private void SetActiveData(Active_Data_Node node) {
        // Column 0 picks the setting and column 8 supplies its value; int.Parse throws on text
        // that is not a number. Id 101 sets enterGameTimes_Need, 102 sets starsNum_Need, and any
        // other id is ignored.
        int id = int.Parse(node.strStageStarData[0]);
        int id1 = int.Parse(node.strStageStarData[8]);
        switch (id) {
        case 101:
            Active_Data_Static.ins.enterGameTimes_Need = id1;
            break;
        case 102:
            Active_Data_Static.ins.starsNum_Need = id1;
            break;
        }
    }

    private void Init_StageStar(string[,] data) {
        int hang = data.GetLength(0);
        for (int i = 0; i < hang; i++) {
            StageStar_Node node = new StageStar_Node();
            node.strStageStarData = new string[data.GetLength(1)];
            for (int j = 0; j < data.GetLength(1); j++) {
                node.strStageStarData[j] = data[i, j];
            }
            // Row 0 becomes the teaching-stage node and every later row goes to the reward list. A
            // four-row table therefore gives one teaching node and three list entries.
            if (i == 0) {
                GodBLL.publicData.StageStar_Node_Teach = node;
            } else {
                GodBLL.publicData.List_JiangLi_Stage.Add(node);
            }
        }
    }

    /*付加任务初始化*/

    private void MissionOtherData(string[,] data) {
        int hang = data.GetLength(0);

        //存入数据实体：
        StringBuilder sb = new StringBuilder();
        // Columns read are 0 (id), 2 (enumType), 3 (type), 4 (display text), 5 (target count) and
        // 6 (index); column 1 is not read.
        for (int i = 0; i < hang; i++) {
            MissionOther_Node node = new MissionOther_Node();
            node.str_MissionId = data[i, 0];
            node.str_MissionType = data[i, 3];
            node.str_TextShow = data[i, 4];
            node.i_num_finshed = int.Parse(data[i, 5]);
            node.i_num_curr = 0;
            // The display text is split at 'X' and rebuilt as part before + target count + part
            // after. For example, "Win X times" with 5 gives "Win 5 times". A text with no 'X'
            // makes strs[1] throw, and SetDataMethod catches that.
            string[] strs = data[i, 4].Split('X');
            node.SetWord(strs);
            node.str_TextShow = string.Empty;
            sb.Append(strs[0]);
            sb.Append(node.i_num_finshed);
            sb.Append(strs[1]);
            node.str_TextShow = sb.ToString();
            // The builder is shared across rows, so it is emptied here to keep each mission's text
            // from accumulating the previous ones.
            sb.Remove(0, sb.Length);
            node.enumType = data[i, 2];
            node.enum_finshed_type = MissionOther_Node.Enum_Finshed_Type.None;
            node.strIndex = data[i, 6];

            GodBLL.publicData.list_Mission_Other.Add(node);
        }
    }




    /*道具统计实现*/
    private void TongJi(string[,] data) {
        int hang = data.GetLength(0);

        // The arrays are sized to the full row count and indexed by row i, so index i always
        // matches table row i; rows skipped below leave null at their index.
        Text.arrItemName = new string[hang];
        Text.arrItemMiaoShu = new string[hang];
        Text.arrItemIconName = new string[hang];

        for (int i = 0; i < hang; i++) {
            DaoJu_Node node = new DaoJu_Node();
            //过期的不再加载
            if (data[i, 3].Equals("已过期")) {
                continue;
            }
            node.itemId = int.Parse(data[i, 0]);
            node.textName = data[i, 1];
            node.iconName_bg = data[i, 2];
            node.iType = int.Parse(data[i, 4]);
            node.text_miaoShu = data[i, 5];
            node.text_piaoZi = data[i, 6];
            node.enum_name = data[i, 7];
            // Column 10 holds enumIndex, which GetDaojuEnum also reads when resolving gift
            // contents.
            node.enumIndex = int.Parse(data[i, 10]);
            // The icon name comes from column 7 (enum_name), not from column 2, which goes to
            // iconName_bg.
            node.iconName = node.enum_name;
            Text.arrItemName[i] = data[i, 1];
            Debug.Log("iteemID = " + node.itemId + "    iconName: " + node.iconName + "  " + Text.arrItemName[i]);

            Text.arrItemMiaoShu[i] = data[i, 5];
            Text.arrItemIconName[i] = node.iconName;
            // Upgrade items also read column 8 as '*'-separated ints, column 9 as '*'-separated
            // floats, column 11 as a float and column 13 as an int.
            if (node.iType == (int)Enum_TypeData.道具_升级类型) {
                node.jinbi_up = TongJi_JinBi_Up(data[i, 8]);
                node.timeDelay = TongJi_TimeDelay(data[i, 9]);
                node.timeDelay_LevelUp = float.Parse(data[i, 11]);
                node.iZuanShi_LevelUp_Full = int.Parse(data[i, 13]);
            }
            // Trial-role items read a use count from column 9 and put it in place of the 'X' in
            // column 6. For example, "X uses" with 3 gives "3 uses"; a column 6 with no 'X'
            // throws.
            if (node.iType == (int)Enum_TypeData.道具_试用人物) {
                node.times_shiyong = int.Parse(data[i, 9]);
                node.roleType_level = data[i, 12];    //多余的暂时放着，
                string[] strArr = node.text_piaoZi.Split('X');
                node.text_piaoZi = string.Empty;
                node.text_piaoZi = strArr[0] + node.times_shiyong + strArr[1];
            } else if (node.iType == (int)Enum_TypeData.道具_礼包类型) {
                // The whole table is passed along so that each gift entry's id can be looked up
                // against column 0.
                TongJi_LiBao(node, data[i, 6], data);
            }

            if (node.itemId == 40023 || node.itemId == 40024) {
                // For these two ids, column 9 must hold exactly "a*b"; for example "5*10" gives
                // {5, 10}. A missing '*' throws at arr[1].
                string[] arr = data[i, 9].Split('*');
                node.iValueRan = new int[] { int.Parse(arr[0]), int.Parse(arr[1]) };
            }

            // The value "k" in column 14 leaves iZuanShi_Sell at its default; any other value must
            // parse as an int.
            if (!data[i, 14].Equals("k")) {
                node.iZuanShi_Sell = int.Parse(data[i, 14]);
            }

            // Called only after every column has been parsed, so an exception above keeps the item
            // out of all lists.
            TongJi_each(node);
        }
    }

    /// <summary>
    /// The string has the form "id*count,id*count". For example, "40001*2,999*1" gives ids
    /// {"40001","999"}, counts {2,1} and enums from GetDaojuEnum. An entry without '*' throws at
    /// _str[1].
    /// </summary>
    private void TongJi_LiBao(DaoJu_Node node, string str, string[,] data) {
        string[] _strArr;
        if (str.Split(',') == null) {
            _strArr = new string[1];
        } else {
            _strArr = str.Split(',');
        }

        node.id_libao = new string[_strArr.Length];
        node.num_libao = new int[_strArr.Length];
        node.enum_libao = new int[_strArr.Length];
        for (int i = 0; i < _strArr.Length; i++) {
            string[] _str = _strArr[i].Split('*');
            node.id_libao[i] = _str[0];
            node.num_libao[i] = int.Parse(_str[1]);
            node.enum_libao[i] = GetDaojuEnum(_str[0], data);
        }
    }

    /// <summary>
    /// Scans column 0 of the raw table and returns column 10 of the first match. The id "999" and
    /// any id that is not found both return 999. Because the raw table is searched, a row skipped
    /// as expired can still match.
    /// </summary>
    private int GetDaojuEnum(string strID, string[,] data) {
        if (strID.Equals("999")) {
            return 999;
        }
        for (int i = 0; i < data.GetLength(0); i++) {
            if (strID.Equals(data[i, 0])) {
                return int.Parse(data[i, 10]);
            }
        }
        return 999;
    }

    /*Excel表中数据转换成CS字符串*/
    private int[] TongJi_JinBi_Up(string str) {
        // For example, "1*2*3" gives {1,2,3}. An empty string or an empty part fails in int.Parse.
        string[] arr = str.Split('*');
        int[] iArr = new int[arr.Length];
        for (int i = 0; i < arr.Length; i++) {
            iArr[i] = int.Parse(arr[i]);
        }
        return iArr;
    }

    /*Excel表中数据转换成CS字符串*/
    private float[] TongJi_TimeDelay(string str) {
        // Same split as TongJi_JinBi_Up but with float.Parse, which reads the decimal separator
        // according to the current culture.
        string[] arr = str.Split('*');
        float[] iArr = new float[arr.Length];
        for (int i = 0; i < arr.Length; i++) {
            iArr[i] = float.Parse(arr[i]);
        }
        return iArr;
    }

    /*提取具体每一个工具属性 分类保存*/
    private void TongJi_each(DaoJu_Node node) {
        // Only the upgrade, sell and gift types get their own list. Every node, including the
        // other types and values outside the enum, still reaches list_DaoJu_EachOf below.
        Enum_TypeData type = (Enum_TypeData)node.iType;
        switch (type) {
        case Enum_TypeData.道具_升级类型:
            //此部分道具数据归DaojuData管理
            GodBLL.publicData.list_DaoJu_ShengJi.Add(node);
            break;
        case Enum_TypeData.道具_出售类型:
            GodBLL.publicData.list_DaoJu_ChuShou.Add(node);
            break;
        case Enum_TypeData.道具_礼包类型:
            GodBLL.publicData.list_DaoJu_LiBao.Add(node);
            break;
        case Enum_TypeData.道具_其他类型:
            break;
        case Enum_TypeData.道具_试用人物:
            break;
        }
        //存放全部道具
        GodBLL.publicData.list_DaoJu_EachOf.Add(node);
    }

    public enum Enum_ReadType {
        /// <summary>
        /// The numbered values are the types SetDataMethod handles; None (0) matches no case and
        /// does nothing.
        /// </summary>
        None,
        读取道具 = 1,
        额外任务 = 2,
        关卡评星 = 3,
        活动内容 = 4,
        主线任务 = 5,
        活动掉落 = 6,
        活动转盘 = 7,
        钻石掉落 = 8,
        商城出售 = 9,
    }

    /*每一个道具对应的类型*/
    public enum Enum_TypeData {
        /// <summary>
        /// Compared with the int parsed from column 4 of the item table through casts.
        /// </summary>
        None,
        道具_升级类型 = 1,
        道具_出售类型 = 2,
        道具_礼包类型 = 3,
        道具_其他类型 = 4,
        道具_试用人物 = 5,
    }

    /*存放道具数据*/
    public enum Enum_ID_LiBao {
        /// <summary>
        /// Values are explicit numeric ids and are not consecutive: 30037 to 30039 are absent and
        /// one entry sits at 40005.
        /// </summary>
        None = 30000,
        全明星冲客 = 30001,
        复活大礼包 = 30002,
        新手礼包 = 30003,
        体验礼包 = 30004,
        新年礼包 = 30005,
        超值大礼包 = 30006,
        碎片礼包 = 30007,
        理工男礼包 = 30008,
        蓝海豚金币 = 40005,
        独家预约礼包_360 = 30009,
        新手兑换礼包 = 30010,
        安徽台独家礼包 = 30011,
        补偿礼包A = 30012,
        补偿礼包B = 30013,
        补偿礼包C = 30014,
        补偿礼包D = 30015,
        补偿礼包E = 30016,
        超值礼包_360 = 30017,
        超值礼包 = 30018,
        土豪礼包 = 30019,
        特权礼包 = 30020,
        爽快礼包 = 30021,
        快感礼包 = 30022,
        新手礼包_360 = 30023,
        独家礼包_360 = 30024,
        儿童节礼包 = 30025,
        端午节礼包 = 30026,
        开局礼包 = 30027,
        缤纷礼包 = 30028,
        夏日礼包 = 30029,
        开心礼包 = 30030,
        欢乐礼包 = 30031,
        欢享礼包 = 30032,
        极速礼包 = 30033,
        冲刺礼包 = 30034,
        狂飙礼包 = 30035,
        角色补偿礼包 = 30036,
        小角色补偿礼包 = 30040,
        补偿礼包F = 30041,
        补偿礼包G = 30042,
        补偿礼包H = 30043,
        补偿礼包I = 30044,
    }

}
