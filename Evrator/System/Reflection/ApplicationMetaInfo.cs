/*
 * Defines a custom assembly attribute holding a release-type string, and the enum of metadata
 * kinds that GetApplicationMetaInfo switches on.
 */
using System;

namespace System.Reflection
{
    /// <summary>
    /// Applies only to assemblies, and at most once each, since AllowMultiple defaults to false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public class AssemblyReleaseTypeAttribute : Attribute
    {
        public AssemblyReleaseTypeAttribute()
            : this(string.Empty)
        {
        }
        public AssemblyReleaseTypeAttribute(string value)
        {
            this.ReleaseType = value;
        }

        public string ReleaseType { get; }
    }

    public enum ApplicationMetaInfo
    {
        Title,
        Product,
        Company,
        Copyright,
        Version,
        Revision,
        Configuration,
        ReleaseType
    }

}
