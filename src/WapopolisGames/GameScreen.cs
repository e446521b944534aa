using Microsoft.Xna.Framework;

namespace WapopolisGames
{
    /// <summary>
    /// One layer of the screen stack: a menu, a pop-up, a backdrop or the game itself.
    /// </summary>
    public abstract class GameScreen
    {
        #region Properties

        public ScreenManager ScreenManager { get; internal set; }

        /// <summary>
        /// The player the screen answers to, or null for any player.
        /// </summary>
        public PlayerIndex? ControllingPlayer { get; internal set; }

        /// <summary>
        /// A pop-up leaves the screens under it drawn.
        /// </summary>
        public bool IsPopup { get; protected set; }

        /// <summary>
        /// Once set, the screen manager takes the screen off the stack after this frame's updates.
        /// </summary>
        public bool IsExiting { get; protected internal set; }

        #endregion

        #region Methods

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        /// <summary>
        /// Called every frame, whether or not the screen is covered or has focus.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) { }

        /// <summary>
        /// Called only for the topmost screen.
        /// </summary>
        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        #endregion
    }
}
