/*
 * Points file descriptor 1 at a temporary file while an action runs, so native writes land there
 * as well as Console output. It then restores the descriptor and returns the file's text. It calls
 * the C library's dup, dup2, close and fflush, so a libc must load.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Evrator.Tests
{
    /// <summary>
    /// Captures what the process writes to standard output, native code included, while an action
    /// runs: the camera stand-ins print there what they receive.
    /// </summary>
    internal static class StandardOutput
    {
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int oldfd, int newfd);

        [DllImport("libc")]
        private static extern int close(int fd);

        [DllImport("libc")]
        private static extern int fflush(IntPtr stream);

        public static string Capture(Action action)
        {
            var path = Path.GetTempFileName();
            using (var file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                Console.Out.Flush();
                var saved = dup(1);
                // From here descriptor 1 writes to the temporary file, and saved keeps the
                // original open for the restore.
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    action();
                }
                finally
                {
                    Console.Out.Flush();
                    // fflush with a null stream flushes every C stdio output buffer, so native
                    // output reaches the file before descriptor 1 is swapped back.
                    fflush(IntPtr.Zero);
                    dup2(saved, 1);
                    close(saved);
                }
            }
            var text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }
    }
}
