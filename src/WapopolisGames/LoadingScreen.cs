using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WapopolisGames
{
    /// <summary>
    /// Clears the stack and then brings in the next screens; a slow load shows "Loading..." first.
    /// </summary>
    public class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool loadingMessageDrawn;
        GameScreen[] screensToLoad;

        LoadingScreen(bool loadingIsSlow, GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
        }

        /// <summary>
        /// Takes every screen off the stack, then adds the given screens once the loading screen
        /// has had its turn.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer,
                                params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
            {
                screenManager.RemoveScreen(screen);
            }
            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }

        /// <summary>
        /// A slow load waits until the message has been drawn once, so it shows while the next
        /// screens load.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!loadingIsSlow || loadingMessageDrawn)
            {
                ScreenManager.RemoveScreen(this);
                foreach (GameScreen screen in screensToLoad)
                {
                    ScreenManager.AddScreen(screen, ControllingPlayer);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                SpriteFont font = ScreenManager.Font;
                const string message = "Loading...";
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - font.MeasureString(message)) / 2;

                spriteBatch.Begin();
                spriteBatch.DrawString(font, message, textPosition, Color.White);
                spriteBatch.End();
                loadingMessageDrawn = true;
            }
        }
    }
}
