/*
 * Drives the menus through whole frames with Press and Hold, so input reaches only the topmost
 * screen and counts once per key press. The main menu keeps its selection while other screens sit
 * above it, so each step starts from where the last one left the highlight.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using WapopolisGames;
using Xunit;

namespace GameJam2013.Tests
{
    public class ScreenTests : GameTest
    {
        [Fact]
        public void MainMenuMovesWithUpAndDownAndOpensEachScreen()
        {
            Press(Keys.Down, Keys.Enter);
            Assert.IsType<HighScoreScreen>(Top);
            Press(Keys.Escape);
            Assert.IsType<MainMenuScreen>(Top);

            // The main menu beneath kept its highlight on High Scores, so one Down reaches
            // Credits.
            Press(Keys.Down, Keys.Enter);
            Assert.IsType<CreditsScreen>(Top);
            Press(Keys.Escape);

            // Down from Credits passes Exit and wraps to Play Game.
            Press(Keys.Down, Keys.Down, Keys.Enter);
            Assert.IsType<InstructionsScreen>(Top);
            Press(Keys.Escape);
            Assert.IsType<MainMenuScreen>(Top);
        }

        [Fact]
        public void HoldingEnterOnInstructionsStartsExactlyOneGame()
        {
            Press(Keys.Enter);
            Assert.IsType<InstructionsScreen>(Top);

            Hold(Keys.Enter);
            // Enter counts as new only on its first frame, so 140 frames of holding must start a
            // single game; the stack then holds the gameplay screen alone.
            Frames(140);

            GameScreen[] stack = Screens.GetScreens();
            Assert.IsType<GameplayScreen>(Assert.Single(stack));
        }

        [Fact]
        public void BackOnCreditsAndMainMenuOnHighScoresReachAMainMenu()
        {
            Press(Keys.Down, Keys.Down, Keys.Enter);
            Assert.IsType<CreditsScreen>(Top);
            // On the credits screen, Enter is expected to return to the main menu.
            Press(Keys.Enter);
            Assert.IsType<MainMenuScreen>(Top);

            Press(Keys.Down, Keys.Enter);
            Assert.IsType<HighScoreScreen>(Top);
            Press(Keys.Enter);
            Assert.IsType<MainMenuScreen>(Top);
            // [^2] is the screen just below the top, here the backdrop.
            Assert.IsType<BackgroundScreen>(Screens.GetScreens()[^2]);
        }

        [Fact]
        public void HoldingSpaceOnCreditsOpensOneMainMenu()
        {
            Press(Keys.Down, Keys.Down, Keys.Enter);
            Assert.IsType<CreditsScreen>(Top);

            Hold(Keys.Space);
            Frames(5);

            // The menu under the credits stays, so a count of two means holding space for five
            // frames opened exactly one new main menu.
            Assert.Equal(2, Screens.GetScreens().OfType<MainMenuScreen>().Count());
            Assert.Empty(Screens.GetScreens().OfType<CreditsScreen>());
        }

        [Fact]
        public void ExitAndEscapeAskBeforeTheGameEnds()
        {
            bool exited = false;
            Game.Exiting += (sender, e) => exited = true;

            // Up from Play Game wraps to Exit.
            Press(Keys.Up, Keys.Enter);
            Assert.IsType<MessageBoxScreen>(Top);
            // Escape closes the box without raising Accepted, so Exiting must not fire.
            Press(Keys.Escape);
            Assert.IsType<MainMenuScreen>(Top);
            Assert.False(exited);

            // Escape on the main menu is expected to ask the same question rather than exit at
            // once.
            Press(Keys.Escape);
            Assert.IsType<MessageBoxScreen>(Top);
            Press(Keys.Enter);
            Assert.True(exited);
        }

        [Fact]
        public void GameOverMenuRestartsOpensHighScoresAndReturnsToMainMenu()
        {
            // The death screen is pushed straight onto the stack, above the main menu, with no
            // controlling player.
            Screens.AddScreen(new DeathScreen("  ", 40), null);
            Press(Keys.Down, Keys.Enter);
            Assert.IsType<HighScoreScreen>(Top);
            Assert.IsType<BackgroundScreen>(Screens.GetScreens()[^2]);

            Screens.AddScreen(new DeathScreen("  ", 40), null);
            Press(Keys.Up, Keys.Enter);
            Assert.IsType<MainMenuScreen>(Top);

            Screens.AddScreen(new DeathScreen("  ", 40), null);
            Press(Keys.Enter);
            // Extra frames let the switch to the game finish before the stack is checked.
            Frames(2);
            Assert.IsType<GameplayScreen>(Assert.Single(Screens.GetScreens()));
        }

        [Fact]
        public void InstructionDemoRowsEachCycleThroughTheirFourAnimations()
        {
            Press(Keys.Enter);
            InstructionsScreen instructions = Assert.IsType<InstructionsScreen>(Top);
            string[] rows = { "walkIndex", "waterIndex", "trimIndex", "pumpkinIndex", "monsterIndex" };
            int[] last = new int[rows.Length];
            int[] changes = new int[rows.Length];

            for (int update = 0; update < 1000; update++)
            {
                // Calling Update directly runs 1000 updates of one target frame each, with no
                // input handling.
                instructions.Update(new GameTime(TimeSpan.Zero, Game.TargetElapsedTime), false, false);
                for (int row = 0; row < rows.Length; row++)
                {
                    int index = Field<int>(instructions, rows[row]);
                    // last starts at zero, so a row whose first index is non-zero counts that as a
                    // change.
                    changes[row] += index != last[row] ? 1 : 0;
                    last[row] = index;
                }
            }

            // Four changes take a row from its first animation through the other three and back.
            Assert.All(changes, count => Assert.True(count >= 4));
        }
    }
}
