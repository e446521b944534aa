/*
 * Simulates a thrown pumpkin that slides in one of four directions and slows each frame until it
 * stops and explodes. LoadContent must run before the constructor, which uses the static texture.
 * Update moves it, then sets Exploded and plays the sound, and Draw renders its single-frame
 * animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using WapopolisGames;

namespace GameJam2013
{
    class PumpkinGrenade
    {
        static Texture2D grenadeTexture;
        Texture2D texture;
        float grenadeSpeed;

        public Vector2 Position;

        public bool Exploded
        {
            get;
            set;
        }

        //0 = right, 1 = up, 2 = left, 3 = down
        int direction;

        int timer;

        Animation animation;

        static SoundEffect explosion;

        public PumpkinGrenade(Vector2 position, int direction)
        {
            texture = grenadeTexture;
            animation = new Animation();

            animation.Initialize(grenadeTexture, position, 80, 80, 1, 0, Color.White, 1f, true);

            Position = position;
            this.direction = direction;

            grenadeSpeed = 10;
            timer = 0;
        }

        public static void LoadContent(ContentManager manager)
        {
            grenadeTexture = manager.Load<Texture2D>("Plants/pumpkinUp");
            explosion = manager.Load<SoundEffect>("Sounds/grenade");
        }

        public void Update(GameTime gameTime)
        {
            // Speed starts at 10 and drops by 0.4 per call, so the grenade moves for about 26
            // calls and covers roughly 130 pixels. After speed goes negative, every call sets
            // Exploded and plays the sound.
            if (grenadeSpeed >= 0)
            {
                // A direction outside 0-3 matches no case, so speed never drops and the grenade
                // never explodes.
                switch (direction)
                {
                    case 0:
                        Position.X += grenadeSpeed;
                        grenadeSpeed -= .40f;
                        break;
                    case 1:
                        Position.Y -= grenadeSpeed;
                        grenadeSpeed -= .40f;
                        break;
                    case 2:
                        Position.X -= grenadeSpeed;
                        grenadeSpeed -= .40f;
                        break;
                    case 3:
                        Position.Y += grenadeSpeed;
                        grenadeSpeed -= .40f;
                        break;
                }
            }
            else { Exploded = true; explosion.Play(); }


            // The sprite follows Position after each move.
            animation.Position = Position;
            animation.Update(gameTime);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            animation.Draw(spriteBatch);
        }

    }
}
