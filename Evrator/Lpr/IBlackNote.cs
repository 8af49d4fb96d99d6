namespace Evrator.Lpr
{
    /// <summary>
    /// 黑名单车辆
    /// </summary>
    public interface IBlackNote
    {
    }
}
