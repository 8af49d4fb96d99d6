/*
 * Defines the data that plate recognition produces: a plate rectangle, the per-capture plate
 * record, event arguments that wrap that record alone or together with the capturing device's
 * info, a whitelist entry, and a vehicle summary whose integer codes are cast to enums.
 */
using System;


namespace Evrator.Lpr
{
    /// <summary>
    /// Pixel rectangle given by its four edges; the constructor takes them in left, top, right,
    /// bottom order.
    /// </summary>
    public class LPR_RECT
    {
        public LPR_RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    /// <summary>
    /// 车辆信息
    /// </summary>
    public class LPR_PlateInfo
    {
        public int[] Reserved;

        /// <summary>
        /// 结果类型
        /// </summary>
        public LPR_RESULT_TYPE ResultType { get; set; }

        /// <summary>
        /// 是否识别到车牌 0，未识别到，1已识别到
        /// </summary>
        public int HasPlate { get; set; }

        /// <summary>
        /// 假设用户传入已分配的图像数据内存地址，该指针就是图像的地址
        /// </summary>
        public IntPtr SnapData { get; set; }

        /// <summary>
        ///  假设用户传入已分配的图像数据内存地址，该长度和图像的实际长度
        /// </summary>
        public int SnapLength { get; set; }

        /// <summary>
        ///  假设设定了保存图片路径，该处将返回完整的图像文件名
        /// </summary>
        public string ImageFile { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string PlateText { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public int PlateColor { get; set; }

        public int PlateColorIndex { get; set; }

        /// <summary>
        /// 车牌类别
        /// </summary>
        public int PlateType { get; set; }

        /// <summary>
        /// 车牌在图中的位置
        /// </summary>
        public LPR_RECT Location { get; set; }

        /// <summary>
        /// 置信度 100最准确 
        /// </summary>
        public int Confidence { get; set; }

        /// <summary>
        /// 行驶方向
        /// </summary>
        public LPR_DIRECTION Direction { get; set; }

        /// <summary>
        /// 识别用时，从接受图像到完成识别
        /// </summary>
        public int ConsumeTime { get; set; }

        /// <summary>
        /// 触发时间, DateTime
        /// </summary>
        public DateTime TriggerTime { get; set; }

        /// <summary>
        /// 车内平均亮度
        /// </summary>
        public int CarBright { get; set; }

        /// <summary>
        /// 车身颜色 VEM_BLACK
        /// </summary>
        public int CarColor { get; set; }

        /// <summary>
        /// Location starts as an all-zero rectangle, so anyone reading a fresh record gets a
        /// rectangle object instead of null.
        /// </summary>
        public LPR_PlateInfo()
        {
            Location = new LPR_RECT(0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Pairs a recognised plate record with the info of the device that captured it; both values
    /// are set only by the constructor or by subclasses.
    /// </summary>
    public class LprVehicleEventArgs : EventArgs
    {
        public IVideoDevInfo VideoDevInfo
        {
            get;
            protected set;
        }

        public LPR_PlateInfo Vehicle
        {
            get;
            protected set;
        }

        /// <summary>
        /// Stores both arguments as given, without checking either for null.
        /// </summary>
        public LprVehicleEventArgs(IVideoDevInfo devInfo, LPR_PlateInfo vehicle)
            : base()
        {
            this.VideoDevInfo = devInfo;
            this.Vehicle = vehicle;
        }
    }

    /// <summary>
    /// 私有车辆
    /// </summary>
    public class WhiteNote : IWhiteNote
    {
        public string PlateNumber { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime ValidityDate { get; set; }

        /// <summary>
        /// IWhiteNoteExtensions.ToWhiteNoteList uses this constructor when it copies interface
        /// items into concrete entries.
        /// </summary>
        public WhiteNote(string platenumber, DateTime startdate, DateTime validitydate)
        {
            this.PlateNumber = platenumber;
            this.StartDate = startdate;
            this.ValidityDate = validitydate;
        }
    }

    /// <summary>
    /// 事件参数
    /// </summary>
    public class CaptureEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor; subclasses may replace it, and other callers can only read
        /// it.
        /// </summary>
        public LPR_PlateInfo PlateInfo { get; protected set; }

        public CaptureEventArgs(LPR_PlateInfo plateinfo)
        {
            this.PlateInfo = plateinfo;
        }
    }

    /// <summary>
    /// Read-only view of a recognised vehicle; the setters are protected, so values come from the
    /// constructor or from a subclass.
    /// </summary>
    public class LprVehicle
    {
        public string PlateLicence
        {
            get;
            protected set;
        }
        public PlateColor PlateColor
        {
            get;
            protected set;
        }
        public PlateType PlateType
        {
            get;
            protected set;
        }
        public LPR_DIRECTION Direction
        {
            get;
            protected set;
        }
        public VehicleColor VehicleColor
        {
            get;
            protected set;
        }
        public string ImageFile
        {
            get;
            protected set;
        }

        /// <summary>
        /// The integer codes are cast straight to their enums with no range check, so a code with
        /// no matching member is kept as an unnamed enum value. For example, a platecolor outside
        /// the defined PlateColor members still produces a PlateColor.
        /// </summary>
        public LprVehicle(string platelicence, int platecolor, int platetype, int direction, int vehiclecolor, string imgfilename)
        {
            this.PlateLicence = platelicence;
            this.PlateColor = (PlateColor)platecolor;
            this.PlateType = (PlateType)platetype;
            this.Direction = (LPR_DIRECTION)direction;
            this.VehicleColor = (VehicleColor)vehiclecolor;
            this.ImageFile = imgfilename;
        }
    }
}
