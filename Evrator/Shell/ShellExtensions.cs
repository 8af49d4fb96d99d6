using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;

namespace Evrator.Shell
{
    public static class ShellExtensions
    {
        /// <summary>
        /// Composes part from the assemblies matching searchPattern in folder, under the
        /// application base directory.
        /// </summary>
        public static void ComposePartsSelf(this object part, string folder, string searchPattern)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            var container = new CompositionContainer(new DirectoryCatalog(path, searchPattern));
            container.ComposeParts(part);
        }
    }
}
