using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WapopolisGames
{
    /// <summary>
    /// A backdrop that stretches one texture over the whole window, under the screens above it.
    /// </summary>
    public class BackgroundScreen : GameScreen
    {
        string textureName;
        Texture2D backgroundTexture;

        public BackgroundScreen(string textureName)
        {
            this.textureName = textureName;
        }

        public override void LoadContent()
        {
            backgroundTexture = ScreenManager.Game.Content.Load<Texture2D>(textureName);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.Draw(backgroundTexture, ScreenManager.GraphicsDevice.Viewport.Bounds, Color.White);
            spriteBatch.End();
        }
    }
}
