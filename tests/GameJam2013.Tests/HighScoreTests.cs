/*
 * Constructing a DeathScreen, without adding it to the stack, is expected to save its score, and a
 * new HighScoreScreen's Scores to read the saved list highest first.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace GameJam2013.Tests
{
    public class HighScoreTests : GameTest
    {
        [Fact]
        public void ScoresSavedAtDeathShowAmongTheHighScoresInOrder()
        {
            new DeathScreen("  ", 300);
            new DeathScreen("  ", 500);
            new DeathScreen("  ", 100);

            Assert.Equal(new[] { 500, 300, 100, 0, 0 }, new HighScoreScreen("").Scores().Take(5));
        }

        [Fact]
        public void AMissingScoreFileIsRecreatedWithFiveZeros()
        {
            // A first game over on a fresh install, before any score file exists.
            File.Delete("HighScoreTracker.xml");
            new DeathScreen("  ", 70);
            Assert.Equal(new[] { 70, 0, 0, 0, 0 }, new HighScoreScreen("").Scores().Take(5));

            // The second deletion checks reading with no file: every score reads as zero, and the
            // next save starts the list again.
            File.Delete("HighScoreTracker.xml");

            Assert.All(new HighScoreScreen("").Scores(), score => Assert.Equal(0, score));
            new DeathScreen("  ", 40);
            Assert.Equal(40, new HighScoreScreen("").Scores()[0]);
        }
    }
}
