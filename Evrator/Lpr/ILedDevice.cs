namespace Evrator.Lpr
{
    public interface ILedDevice
    {
        /// <summary>
        /// 清屏
        /// </summary>
        void ClearAll();
        /// <summary>
        /// 发送内容
        /// </summary>
        /// <param name="ledId">Led屏ID</param>
        /// <param name="cmd">命令：0一行全屏显示，1左箭头显示，2右箭头显示，3一行左半边显示,4一行右半边显示</param>
        /// <param name="msg">发送内容</param>
        void Send(int ledId, int cmd, string msg);
    }
}
