using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WapopolisGames
{
    /// <summary>
    /// A titled list of entries: Up and Down move the selection, Enter chooses it and Escape
    /// cancels.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        #region Fields

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry;
        string menuTitle;

        #endregion

        #region Properties

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        #endregion

        #region Initialization

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Acts only on keys newly pressed this frame, so a key held from the last screen does
        /// nothing here.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input.IsNewKeyPress(Keys.Up))
            {
                selectedEntry = (selectedEntry + menuEntries.Count - 1) % menuEntries.Count;
            }
            if (input.IsNewKeyPress(Keys.Down))
            {
                selectedEntry = (selectedEntry + 1) % menuEntries.Count;
            }
            PlayerIndex playerIndex = ControllingPlayer ?? PlayerIndex.One;
            if (input.IsNewKeyPress(Keys.Enter))
            {
                menuEntries[selectedEntry].OnSelectEntry(playerIndex);
            }
            else if (input.IsNewKeyPress(Keys.Escape))
            {
                OnCancel(playerIndex);
            }
        }

        /// <summary>
        /// By default cancelling takes the menu off the stack.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            IsExiting = true;
        }

        /// <summary>
        /// Lets an entry's Selected event cancel the menu, through the overridable OnCancel.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the title and the entries centred, the selected one in yellow.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            float centre = ScreenManager.GraphicsDevice.Viewport.Width / 2;

            spriteBatch.Begin();
            spriteBatch.DrawString(font, menuTitle, new Vector2(centre - font.MeasureString(menuTitle).X / 2, 80), Color.Gold);
            Vector2 position = new Vector2(0, 175);
            for (int i = 0; i < menuEntries.Count; i++)
            {
                string text = menuEntries[i].Text;
                position.X = centre - font.MeasureString(text).X / 2;
                spriteBatch.DrawString(font, text, position, i == selectedEntry ? Color.Yellow : Color.White);
                position.Y += font.LineSpacing + 10;
            }
            spriteBatch.End();
        }

        #endregion
    }
}
