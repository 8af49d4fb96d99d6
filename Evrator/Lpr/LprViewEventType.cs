namespace Evrator.Lpr
{
    public delegate void LprViewEvent(object sender, LprViewEventArgs e);
    /// <summary>
    /// These values identify what the user did on a view: select it, enlarge it, or open or close
    /// the gate.
    /// </summary>
    public enum LprViewEventType
    {
        /// <summary>
        /// 选中视图
        /// </summary>
        ViewSelected = 0,
        /// <summary>
        /// 缩放视图
        /// </summary>
        BiggerView = 1,
        /// <summary>
        /// 开闸
        /// </summary>
        OpenGate = 2,
        /// <summary>
        /// 关闸
        /// </summary>
        CloseGate = 3
    }

}
