using System;

namespace Evrator.Lpr
{
    /// <summary>
    /// A plate is allowed from StartDate until ValidityDate. Keep StartDate no later than
    /// ValidityDate.
    /// </summary>
    public interface IWhiteNote
    {
        /// <summary>
        /// 获取或设置车牌号码
        /// </summary>
        string PlateNumber { get; set; }
        /// <summary>
        /// 获取或设置车牌有效时段
        /// </summary>
        DateTime StartDate { get; set; }
        /// <summary>
        /// 获取或设置车牌有效期限
        /// </summary>
        DateTime ValidityDate { get; set; }
    }
}
