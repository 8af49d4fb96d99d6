/*
 * Gives the camera engine a fixed identity (a constant GUID key, a caption and a description) that
 * the rest of the recognition framework uses to recognise this camera family.
 */
using System;

namespace Evrator.Lpr
{
    public class VzEngine : ILprEngine
    {
        #region ILprEngine 成员

        public Guid KeyGuid
        {
            get { return Guid.Parse("F17BBCA6-C30E-4750-BEC5-E109D6876664"); }
        }

        public string Caption
        {
            get { return "铁虎1.0"; }
        }

        public string Explain
        {
            get { return "铁虎1.0相机"; }
        }


        #endregion
    }
}
