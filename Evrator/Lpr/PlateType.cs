namespace Evrator.Lpr
{
    /// <summary>
    /// 车牌类别：相机给出的整数代码
    /// </summary>
    public enum PlateType
    {
    }
}
