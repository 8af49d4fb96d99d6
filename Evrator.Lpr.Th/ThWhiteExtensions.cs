/*
 * Converts whitelist notes into the SDK's fixed-length records. The plate and the validity date,
 * formatted as yyyy-MM-dd HH:mm:ss, are encoded and copied into zero-filled byte buffers.
 */
using System;
using Age.Core.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Evrator.Lpr
{
    public static class ThWhiteExtensions
    {

       #region IList<IWhiteNote> to WhiteLis
        public static List<ThSdk.white_infor> ToWhiteNoteList(this List<WhiteNote> ilist)
        {            
            return ilist.Select(item => {

                ThSdk.white_infor data = new ThSdk.white_infor();
                data.m_cPlatNum = new byte[ThSdk.MAX_PLAT_LEN];
                var bt = item.PlateNumber.ToBytes();
                // Bytes past the encoded text stay zero; text longer than the buffer makes
                // Array.Copy throw ArgumentException.
                Array.Copy(bt, data.m_cPlatNum, bt.Length);

                data.m_cActiveTime = new byte[ThSdk.MAX_TIME_LEN];
                bt = item.ValidityDate.ToString("yyyy-MM-dd HH:mm:ss").ToBytes();
                Array.Copy(bt, data.m_cActiveTime, bt.Length);

                return data;
            }).ToList();
        }

        #endregion IList<IWhiteNote> to WhiteLis

    }
}
