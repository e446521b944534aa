/*
 * Shows a pop-up message and reports acceptance through Accepted. Because IsPopup is set at
 * construction, ScreenManager.Draw keeps drawing the screens beneath it, while only this topmost
 * screen receives HandleInput. Enter or Escape marks it IsExiting, and the manager removes it
 * after that frame's updates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WapopolisGames
{
    /// <summary>
    /// Pop-up question over the screen under it: Enter accepts, Escape closes it.
    /// </summary>
    public class MessageBoxScreen : GameScreen
    {
        string message;
        Texture2D gradientTexture;

        public event EventHandler<PlayerIndexEventArgs> Accepted;

        public MessageBoxScreen(string message)
        {
            this.message = message;
            IsPopup = true;
        }

        public override void LoadContent()
        {
            gradientTexture = ScreenManager.Game.Content.Load<Texture2D>("gradient");
        }

        public override void HandleInput(InputState input)
        {
            if (input.IsNewKeyPress(Keys.Enter))
            {
                if (Accepted != null)
                {
                    // With no controlling player, player one is reported to handlers.
                    Accepted(this, new PlayerIndexEventArgs(ControllingPlayer ?? PlayerIndex.One));
                }
                // The box closes after the handlers run; a screen that a handler adds goes on the
                // stack above the box until the box is removed.
                IsExiting = true;
            }
            else if (input.IsNewKeyPress(Keys.Escape))
            {
                IsExiting = true;
            }
        }

        /// <summary>
        /// Draws the message centred on a dark panel of the gradient texture.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;
            // Padding is 32 pixels on each side and 16 above and below: text 200 by 40 at (275,
            // 405) gives a panel at (243, 389), 264 by 72.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 32, (int)textPosition.Y - 16,
                                                          (int)textSize.X + 64, (int)textSize.Y + 32);

            spriteBatch.Begin();
            spriteBatch.Draw(gradientTexture, backgroundRectangle, new Color(0, 0, 0, 0.8f));
            spriteBatch.DrawString(font, message, textPosition, Color.White);
            spriteBatch.End();
        }
    }
}
