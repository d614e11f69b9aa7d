namespace dradevan.Road
{
    //道路类型
    public enum Enum_RoadShape
    {
        Straight,             //直道
        Left,                 //左道
        Right,                //右道
        TShape,               //T形
        Hole,                 //黑洞
        Incomplete,           //不完整的
        Village2City01,
        Village2City02,
        Village2City03,
        Village2City04,
        City2Village01,
        City2Village02,
        City2Village03,
        City2Village04,
        City2Water,           //陆地到海水
        Water2City,           //海水到陆地
        /// <summary>
        /// Set by hand to 16, the count of shapes above it (Straight = 0 through Water2City = 15),
        /// so any shape added above must raise it.
        /// </summary>
        EnumLength = 16,
    }

    //道路触发器
    public enum Enum_RoadTrigger
    {
        Straight = 0,  //直行
        TrunLeft = 1,  //左拐
        TrunRight = 2,  //右拐
        Border = 3,    //边界线
        Ground = 4,    //地面
        CloseInput = 5,  //关闭输入
        OpenInput = 6,   //开启输入
        TurnOver = 7,   //翻车
        Water = 8,      //海水
        EnumLength = 9,     //触发线总数
    }



    //特殊道路
    public enum Enum_RoadTypeOfRandom
    {
        Base,          //随机出常规的道路
        Boss,          //随机出BOSS关卡地图
        JiangLi,       //随机出奖励关卡地图
        /// <summary>
        /// Values 3 and 4 are skipped, so GuoDu_Water2City becomes 6.
        /// </summary>
        GuoDu_City2Water = 5, //过渡，城市转水
        GuoDu_Water2City  //过渡，水转城市
    }

    //起始地图类型
    public enum Enum_StartRoadType
    {
        None,     //不用
        CityStart //城市开始
    }

}
