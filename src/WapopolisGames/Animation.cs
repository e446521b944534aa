using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WapopolisGames
{
    /// <summary>
    /// Plays a sprite sheet whose frames stand side by side, drawn centred on Position.
    /// </summary>
    public class Animation
    {
        #region Fields

        Texture2D spriteStrip;
        int elapsedTime;
        int frameTime;
        int frameCount;
        int currentFrame;
        Color color;
        float scale;

        public int FrameWidth;
        public int FrameHeight;
        public Vector2 Position;

        /// <summary>
        /// False before Initialize and after a non-looping animation has shown its last frame;
        /// an inactive animation neither advances nor draws.
        /// </summary>
        public bool Active;
        public bool Looping;

        #endregion

        /// <summary>
        /// Sets up the sheet and starts the animation at its first frame.
        /// </summary>
        public void Initialize(Texture2D texture, Vector2 position, int frameWidth, int frameHeight, int frameCount,
                               int frametime, Color color, float scale, bool looping)
        {
            spriteStrip = texture;
            Position = position;
            FrameWidth = frameWidth;
            FrameHeight = frameHeight;
            this.frameCount = frameCount;
            frameTime = frametime;
            this.color = color;
            this.scale = scale;
            Looping = looping;
            elapsedTime = 0;
            currentFrame = 0;
            Active = true;
        }

        /// <summary>
        /// Steps one frame each time more than frameTime milliseconds have passed; after the last
        /// frame it goes back to the first, and stops there unless it loops.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (!Active)
            {
                return;
            }
            elapsedTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (elapsedTime > frameTime)
            {
                currentFrame++;
                if (currentFrame == frameCount)
                {
                    currentFrame = 0;
                    if (!Looping)
                    {
                        Active = false;
                    }
                }
                elapsedTime = 0;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (Active)
            {
                Rectangle sourceRect = new Rectangle(currentFrame * FrameWidth, 0, FrameWidth, FrameHeight);
                Rectangle destinationRect = new Rectangle((int)(Position.X - FrameWidth * scale / 2),
                                                          (int)(Position.Y - FrameHeight * scale / 2),
                                                          (int)(FrameWidth * scale), (int)(FrameHeight * scale));
                spriteBatch.Draw(spriteStrip, destinationRect, sourceRect, color);
            }
        }
    }
}
