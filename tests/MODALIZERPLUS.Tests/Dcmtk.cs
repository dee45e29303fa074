using System;
using System.Diagnostics;
using System.IO;

namespace MODALIZERPLUS.Tests
{
    /// <summary>Runs Debian's dcmtk programs, which make the test files and read the program's output.</summary>
    static class Dcmtk
    {
        public static string Run(string program, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(program + " " + arguments + " failed: " + output);
                return output;
            }
        }

        /// <summary>Writes a DICOM file from dcmdump-style lines with dump2dcm, in the transfer syntax its option names (+te, +ti).</summary>
        public static string Make(string folder, string name, string syntax, params string[] lines)
        {
            Directory.CreateDirectory(folder);
            string dump = Path.Combine(folder, name + ".txt");
            File.WriteAllLines(dump, lines);
            string file = Path.Combine(folder, name);
            Run("dump2dcm", syntax + " \"" + dump + "\" \"" + file + "\"");
            return file;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mptest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
