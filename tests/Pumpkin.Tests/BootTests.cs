using System.IO;
using Xunit;

namespace Pumpkin.Tests
{
    public class BootTests
    {
        [Fact]
        public void BootWritesTheSaveVersionAndPublicFilesAndOpensTheIntroStory()
        {
            Game.Boot();
            Assert.Equal(SaveData.Ver.ToString(), File.ReadAllText(Path.Combine(Game.SaveDir, "ver")));
            Assert.True(File.Exists(Path.Combine(Game.SaveDir, "public")));
            Assert.True(Game.Started);
        }
    }
}
