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

        public Play(bool keepRecord = false)
        {
            string file = Path.Combine(Path.GetTempPath(), "program-tests-playerprefs.json");
            if (!keepRecord && File.Exists(file))
            {
                File.Delete(file);
            }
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
                Assert.False(output.StartsWith("error"), output);
            }
        }

        public void Dispose()
        {
            this.Host.Dispose();
        }
    }
}
