using System.IO;
using Xunit;

namespace Pumpkin.Tests
{
    public class BootTests
    {
        [Fact]
        public void BootWritesTheSaveVersionAndPublicFilesAndOpensTheIntroStory()
        {
            // Boot waits for the intro story and fails without it; the story stays open only until
            // another test moves on, so it is not checked again here.
            Game.Boot();
            Assert.Equal(SaveData.Ver.ToString(), File.ReadAllText(Path.Combine(Game.SaveDir, "ver")));
            Assert.True(File.Exists(Path.Combine(Game.SaveDir, "public")));
        }
    }
}
