/*
 * Returns one piece of application metadata chosen by ApplicationMetaInfo, mostly read from
 * assembly-level attributes on the given assembly. It returns an empty string when the attribute
 * is absent or the kind matches no case.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Evrator.Core.Extensions
{
    public static class AssemblyExtensions
    {
        public static string GetApplicationMetaInfo(this Assembly assembly, ApplicationMetaInfo kind)
        {
            var result = "";
            switch (kind) 
            {
                case ApplicationMetaInfo.Title:
                    {
                        object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                        // Passing false makes GetCustomAttributes ignore inheritance, and if
                        // several attributes are found only the first is used. Each attribute case
                        // below follows the same pattern.
                        if (attributes.Length > 0)
                            result = (attributes[0] as AssemblyTitleAttribute).Title;
                        break;
                    }

                case ApplicationMetaInfo.Product:
                    {
                        object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                        if (attributes.Length > 0)
                            result = (attributes[0] as AssemblyProductAttribute).Product;

                        break;
                    }

                case ApplicationMetaInfo.Company:
                    {
                        object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                        if (attributes.Length > 0)
                            result = (attributes[0] as AssemblyCompanyAttribute).Company;
                        break;
                    }

                case ApplicationMetaInfo.Copyright:
                    {
                        object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                        if (attributes.Length > 0)
                            result = (attributes[0] as AssemblyCopyrightAttribute).Copyright;
                        break;
                    }

                case ApplicationMetaInfo.Configuration:
                    {
                        object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
                        if (attributes.Length > 0)
                            result = (attributes[0] as AssemblyConfigurationAttribute).Configuration;
                        break;
                    }

                case ApplicationMetaInfo.Version:
                    {
                        var ver = new System.Version(Application.ProductVersion);
                        result = string.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
                        break;
                    }

                case ApplicationMetaInfo.Revision:
                    {
                        var ver = new System.Version(Application.ProductVersion);
                        result = string.Format("{0}", ver.MinorRevision);
                        break;
                    }

                case ApplicationMetaInfo.ReleaseType:
                    {
                        // Reads the custom AssemblyReleaseTypeAttribute, which must be applied at
                        // assembly level for this to return anything but an empty string.
                        object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyReleaseTypeAttribute), false);
                        if (attributes.Length > 0)
                            result = (attributes[0] as AssemblyReleaseTypeAttribute).ReleaseType;
                        break;
                    }
            }

            return result;
        }
    }
}
