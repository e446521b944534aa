using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WapopolisGames
{
    /// <summary>
    /// Game component that keeps the stack of screens: it updates all of them, passes input to the
    /// topmost and draws them bottom to top.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        #region Fields

        List<GameScreen> screens = new List<GameScreen>();
        InputState input = new InputState();
        bool isLoaded;

        #endregion

        #region Properties

        public SpriteBatch SpriteBatch { get; private set; }

        /// <summary>
        /// The font the menus draw with; the game sets it once its content is loaded.
        /// </summary>
        public SpriteFont Font { get; set; }

        #endregion

        #region Initialization

        public ScreenManager(Game game)
            : base(game)
        {
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            isLoaded = true;
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // Screens may add or remove screens while they update, so walk a copy, top first.
            List<GameScreen> screensToUpdate = new List<GameScreen>(screens);
            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;
            for (int i = screensToUpdate.Count - 1; i >= 0; i--)
            {
                GameScreen screen = screensToUpdate[i];
                if (!screens.Contains(screen))
                {
                    continue;
                }
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if (!otherScreenHasFocus)
                {
                    screen.HandleInput(input);
                    otherScreenHasFocus = true;
                }
                if (!screen.IsPopup)
                {
                    coveredByOtherScreen = true;
                }
            }

            foreach (GameScreen screen in screens.ToArray())
            {
                if (screen.IsExiting)
                {
                    RemoveScreen(screen);
                }
            }
        }

        /// <summary>
        /// Draws bottom to top; a screen under a full screen is skipped, but a backdrop always
        /// draws.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            int topFullScreen = screens.FindLastIndex(screen => !screen.IsPopup);
            for (int i = 0; i < screens.Count; i++)
            {
                if (i >= topFullScreen || screens[i] is BackgroundScreen)
                {
                    screens[i].Draw(gameTime);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Puts a screen on top of the stack, loading its content if the manager has loaded.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;
            if (isLoaded)
            {
                screen.LoadContent();
            }
            screens.Add(screen);
        }

        /// <summary>
        /// Takes a screen off the stack at once and unloads it.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            if (isLoaded)
            {
                screen.UnloadContent();
            }
            screens.Remove(screen);
        }

        /// <summary>
        /// A copy of the stack, bottom first.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        #endregion
    }
}
