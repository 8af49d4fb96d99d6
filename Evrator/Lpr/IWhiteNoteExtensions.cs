/*
 * Converts a list of IWhiteNote values into new WhiteNote objects by copying each item's plate
 * number, start date and validity date, keeping the input order.
 */
using System.Collections.Generic;


namespace Evrator.Lpr
{
    /// <summary>
    /// 私有车辆数据扩展方法
    /// </summary>
    public static class IWhiteNoteExtensions
    {
        public static List<WhiteNote> ToWhiteNoteList(this IList<IWhiteNote> ilist)
        {
            List<WhiteNote> result = new List<WhiteNote>();
            foreach (var item in ilist)
            {
                result.Add(new WhiteNote(platenumber: item.PlateNumber, startdate: item.StartDate, validitydate: item.ValidityDate));
            }
            return result;
        }
    }
}
