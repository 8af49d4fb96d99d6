namespace Evrator.Lpr {
    /// <summary>
    /// 车辆方向类型 
    /// </summary>
    public enum LPR_DIRECTION {
        /// <summary>
        /// 未知
        /// </summary>
        DIRECTION_UNKNOWN = 0,
        /// <summary>
        /// 向左
        /// </summary>
        DIRECTION_LEFT = 1,
        /// <summary>
        /// 向右
        /// </summary>
        DIRECTION_RIGHT = 2,
        /// <summary>
        /// 向上
        /// </summary>
        DIRECTION_UP = 3,
        /// <summary>
        /// 向下
        /// </summary>
        DIRECTION_DOWN = 4,
        /// <summary>
        /// 反向
        /// </summary>
        LPR_DIR_REVERSE = 5,
        /// <summary>
        /// 无方向：各相机对未知方向的称呼
        /// </summary>
        LPR_DIR_NONE = DIRECTION_UNKNOWN,
        LPR_DIRECTION_NO = DIRECTION_UNKNOWN,
        LPR_DIRECTION_UNKNOWN = DIRECTION_UNKNOWN,
    }

    /// <summary>
    /// The numeric values match the native SDK, so keep them stable when marshalling.
    /// </summary>
    public enum LPR_RESULT_TYPE : uint {
        /// <summary>
        /// 实时区域识别结果
        /// </summary>
        LPR_RESULT_REALTIME = 0,

        /// <summary>
        /// 车辆稳态时输出
        /// </summary>
        LPR_RESULT_STABLE = 1,

        /// <summary>
        /// 强制触发(停车场模式)
        /// </summary>
        LPR_RESULT_FORCE_TRIGGER = 2,

        /// <summary>
        /// IO触发
        /// </summary>
        LPR_RESULT_IO_TRIGGER = 3,

        /// <summary>
        /// 虚拟线圈车辆稳态输出(电警模式)
        /// </summary>
        LPR_RESULT_VLOOP_TRIGGER = 4,

        /// <summary>
        /// 多帧合成结果
        /// </summary>
        LPR_RESULT_MULTI_TRIGGER = 5,

        /// <summary>
        /// 结果类型个数
        /// </summary>
        LPR_RESULT_TYPE_NUM = 6
    }

    /// <summary>
    /// 车牌颜色
    /// </summary>
    public enum PlateColor {
        /// <summary>
        /// 保留
        /// </summary>
        LC_UNKNOWN = 0,
        /// <summary>
        /// 蓝色车牌
        /// </summary>
        LC_BLUE = 1,
        /// <summary>
        /// 黄色车牌
        /// </summary>
        LC_YELLOW = 2,
        /// <summary>
        /// 白色车牌
        /// </summary>
        LC_WHITE = 3,
        /// <summary>
        /// 黑色车牌
        /// </summary>
        LC_BLACK = 4,
        /// <summary>
        /// 绿色车牌
        /// </summary>
        LC_GREEN = 5
    }

    /// <summary>
    ///车身颜色
    /// </summary>
    public enum VehicleColor {
        /// <summary>
        ///白色
        /// </summary>
        LCOLOUR_WHITE = 0,
        /// <summary>
        ///银色
        /// </summary>
        LCOLOUR_SILVER = 1,
        /// <summary>
        ///黄色
        /// </summary>
        LCOLOUR_YELLOW = 2,
        /// <summary>
        ///粉色
        /// </summary>
        LCOLOUR_PINK = 3,
        /// <summary>
        ///红色
        /// </summary>
        LCOLOUR_RED = 4,
        /// <summary>
        ///绿色
        /// </summary>
        LCOLOUR_GREEN = 5,
        /// <summary>
        ///蓝色
        /// </summary>
        LCOLOUR_BLUE = 6,
        /// <summary>
        ///棕色
        /// </summary>
        LCOLOUR_BROWN = 7,
        /// <summary>
        ///黑色
        /// </summary>
        LCOLOUR_BLACK = 8
    }
}
