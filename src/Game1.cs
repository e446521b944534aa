/*
 * Sets up the window and the opening screens: the constructor asks for a 750 by 850 back buffer,
 * registers a ScreenManager as a game component and adds the title background with the main menu
 * after it. LoadContent gives the manager its shared menu font and preloads listed assets, and
 * Draw clears to turquoise before base.Draw lets the components, the screen manager among them,
 * draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WapopolisGames;
namespace GameJam2013
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);

            graphics.PreferredBackBufferWidth = 750;
            graphics.PreferredBackBufferHeight = 850;
            Content.RootDirectory = "Content";

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
            screenManager.AddScreen(new BackgroundScreen("Background/titleScreen"), null);
            screenManager.AddScreen(new MainMenuScreen(""), null);
        }

        public GraphicsDevice graphicsDevice()
        {
            return this.GraphicsDevice;
        }

        /// <summary>
        /// Loaded once at startup so the content manager already holds them when a screen asks for
        /// the same asset name.
        /// </summary>
        static readonly string[] preloadAssets =
        {
            "gradient"
        };
        protected override void LoadContent()
        {
            screenManager.Font = Content.Load<SpriteFont>("Fonts/menufont");
            foreach (string asset in preloadAssets)
            {
                Content.Load<object>(asset);
            }
            // Moves the game window on the desktop.
            Window.Position = new Point(450, 0);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Turquoise);
            base.Draw(gameTime);
        }
    }
}
