/*
 * Identifies this camera engine to the framework through a fixed GUID key, a caption and a
 * description.
 */
using System;

namespace Evrator.Lpr
{
    public class ThEngine: ILprEngine
    {
        public Guid KeyGuid { get { return Guid.Parse("67932202-624E-4D3F-A67B-CEE4B104D889"); } }
        public string Caption { get { return "铁虎2.0"; } }
        public string Explain { get { return "铁虎2.0相机"; } }
    }
}
