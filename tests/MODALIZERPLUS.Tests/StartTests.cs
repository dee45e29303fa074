using System.Diagnostics;
using System.IO;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    [CollectionDefinition("Program windows", DisableParallelization = true)]
    public class ProgramWindows
    {
    }

    /// <summary>
    /// The built program started as a process, its message closed as a user would with xdotool; alone,
    /// so that no window of another test takes the key.
    /// </summary>
    [Collection("Program windows")]
    public class StartTests
    {
        static int Run(params string[] arguments)
        {
            string bin = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
            ProcessStartInfo psi = new ProcessStartInfo("mono", "MODALIZERPLUS.exe " + string.Join(" ", arguments)) { UseShellExecute = false, WorkingDirectory = bin };
            using (Process program = Process.Start(psi))
            {
                Dcmtk.Run("xdotool", "search --sync --onlyvisible --name MODALIZER windowfocus --sync key Return");
                Assert.True(program.WaitForExit(30000), "the program did not end");
                return program.ExitCode;
            }
        }

        [Fact]
        public void AnUnknownOptionEndsWithMinusOneAndAMissingSnapshotFolderWithMinusTwo()
        {
            Assert.Equal(255, Run("-x"));
            Assert.Equal(254, Run("-O", "/nonexistent/snapshots"));
        }
    }
}
