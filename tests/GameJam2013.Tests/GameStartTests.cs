/*
 * After startup and five frames, expects the back buffer size the game set and a stack of exactly
 * two screens: the title backdrop under the main menu.
 */
using System.Linq;
using WapopolisGames;
using Xunit;

namespace GameJam2013.Tests
{
    public class GameStartTests : GameTest
    {
        [Fact]
        public void GameOpensOnTitleBackgroundWithMainMenu()
        {
            Frames(5);

            Assert.Equal(750, Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(850, Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            GameScreen[] stack = Screens.GetScreens();
            Assert.Equal(2, stack.Length);
            Assert.IsType<BackgroundScreen>(stack[0]);
            Assert.IsType<MainMenuScreen>(stack[1]);
        }
    }
}
