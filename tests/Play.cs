using System;
using System.IO;
using Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ETHotfix.Tests
{
    /// <summary>
    /// A fresh run of the program with its own save record file.
    /// </summary>
    public sealed class Play : System.IDisposable
    {
        public readonly Host Host;

        /// <summary>
        /// The field is static so that a keepRecord Play made after a disposed one finds the same
        /// file; this only works because the assembly turns off parallel tests.
        /// </summary>
        private static string file;

        /// <param name="keepRecord">play on with the record file of the run before, as a later run of the program</param>
        public Play(bool keepRecord = false)
        {
            // Every fresh run gets a new file, so it starts with no record.
            if (!keepRecord || file == null)
            {
                file = Path.Combine(Path.GetTempPath(), $"program-tests-{Guid.NewGuid():N}.json");
            }
            // The variable is set before Host is built, so the new run reads and writes this file.
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
            this.Host = new Host();
        }

        public BattleComponent Battle => Game.Scene.GetComponent<BattleComponent>();

        public HotFixPack.FUIMainPanel Panel => Game.Scene.GetComponent<MainPanelComponent>().mainPanel;

        public void Run(string commands)
        {
            foreach (string line in commands.Split('\n'))
            {
                string output = this.Host.Execute(line);
                // Any command whose output starts with "error" fails the test at that command.
                Assert.False(output.StartsWith("error"), output);
            }
        }

        public void Dispose()
        {
            this.Host.Dispose();
        }
    }
}
