/*
 * Shows a credits screen: a translucent panel with a title, five name lines and a prompt, plus a
 * single "Back" menu entry. Selecting Back or holding Space both add a new main menu screen and
 * mark this screen as exiting, which swaps the credits for the main menu. Draw runs its own
 * SpriteBatch Begin/End pair and requests the panel texture from the content manager on every
 * call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WapopolisGames;

namespace GameJam2013
{
    internal class CreditsScreen : MenuScreen
    {
        #region Fields

        Texture2D blank;
        /// <summary>
        /// Credit lines in the order they are declared; Draw places them on screen in a different
        /// order, so their y positions come from Draw, not from this order.
        /// </summary>
        string jordan = "Jordan Pike";
        string morgan = "Morgan Vale";
        string casey = "Casey (CJ) Brandt";
        string robin = "Robin Hale";
        string taylor = "Taylor (Sam) Quinn";
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public CreditsScreen(string gameName) : base(gameName)
        {
            // Create menu entry
            MenuEntry back = new MenuEntry("Back");

            // Add events
            back.Selected += MainMenuEntrySelected;

            // Add entry to menu
            MenuEntries.Add(back);
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Hooked to the Back entry's Selected event in the constructor; the sender and player
        /// index are ignored, so any player's selection builds a fresh main menu with an empty game
        /// name.
        /// </summary>
        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Adds a new main menu on top and takes this screen off the stack.
            ScreenManager.AddScreen(new MainMenuScreen(""), null);
            IsExiting = true;
        }
        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Space adds a new main menu and takes this screen off the stack, so a held key adds
            // only one.
            if(Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                ScreenManager.AddScreen(new MainMenuScreen(""), null);
                IsExiting = true;
            }

            // The base update runs every frame, including the frame where Space was seen, so the
            // inherited menu handling stays active.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        /// <summary>
        /// Draws the credits menu screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            // Black at half alpha darkens what lies behind the text; the panel covers x 5 to 785
            // and y 300 to 750.
            Color backColor = new Color(0, 0, 0, 0.5f);
            spriteBatch.Draw(ScreenManager.Game.Content.Load<Texture2D>("Background/blank"),
                    new Rectangle(5, 300, 780, 450), backColor);


            // Every string sits at a fixed pixel position, with the names 50 pixels apart from y
            // 350 to 550, so adding a name means choosing its y by hand and keeping it inside the
            // panel.
            spriteBatch.DrawString(ScreenManager.Font, "Credits", new Vector2(270, 300), Color.Gold);
            spriteBatch.DrawString(ScreenManager.Font, jordan, new Vector2(50, 350), Color.Gold);
            spriteBatch.DrawString(ScreenManager.Font, casey, new Vector2(50, 400), Color.Gold);
            spriteBatch.DrawString(ScreenManager.Font,morgan,  new Vector2(50, 450), Color.Gold);
            spriteBatch.DrawString(ScreenManager.Font, taylor, new Vector2(50, 500), Color.Gold);
            spriteBatch.DrawString(ScreenManager.Font, robin, new Vector2(50, 550), Color.Gold);
            spriteBatch.DrawString(ScreenManager.Font, "Hit Enter to go back", new Vector2(200, 700), Color.Tomato);

            spriteBatch.End();

        }


        #endregion
    }
}
