/*
 * Models enemy plants created from an int type. Type 0 (Basic) starts moving in a random
 * direction, plays a birth sound, bounces inside fixed bounds, and swaps between right- and
 * left-facing textures as its horizontal direction flips. Type 1 (Pumpkin) stays still, and type 2
 * (Vamp) moves toward the given player position one unit per update. Textures and sound are static
 * and shared by all plants, so the static LoadContent must run before any plant is constructed.
 * Update moves the animation to the plant's position before moving the plant, so Draw shows the
 * position from before that update's move.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WapopolisGames;

namespace GameJam2013
{
    class MonsterPlant
    {
        public enum PlantType
        {
            Basic,
            Pumpkin,
            Vamp
        }

        PlantType plantType;
        public Vector2 Position;
        Vector2 direction;
        static List<Texture2D> basicTextures;
        static List<Texture2D> pumpkinTextures;
        static List<Texture2D> vampTextures;
        Animation animation;
        Random random;
        static SoundEffect plantBirth;

        /// <summary>
        /// Records which facing texture is loaded, so the animation is re-initialized only when the
        /// sign of the horizontal direction changes.
        /// </summary>
        bool right;

        List<Texture2D> currentTextures;

        public MonsterPlant(int type, Vector2 position)
        {
            random = new Random();
            // Any other type leaves currentTextures null, so the Initialize call below throws a
            // NullReferenceException.
            switch(type)
            {
                case 0:
                    plantType = PlantType.Basic;
                    currentTextures = basicTextures;
                    // NextDouble returns values in [0, 1), so a new Basic plant always heads right
                    // and down. For example, (0.3, 0.4) normalizes to (0.6, 0.8) and becomes (1.8,
                    // 2.4), a speed of 3 per update.
                    direction = new Vector2((float)random.NextDouble(), (float)random.NextDouble());
                    direction.Normalize();
                    direction *= 3;

                    right = true;
                    plantBirth.Play();

                    break;
                case 1:
                    plantType = PlantType.Pumpkin;
                    // direction keeps its default of zero, which matches Update leaving pumpkins
                    // in place.
                    currentTextures = pumpkinTextures;
                    break;
                case 2:
                    plantType = PlantType.Vamp;
                    currentTextures = vampTextures;
                    direction = Vector2.Zero;
                    break;
            }
            Position = position;

            animation = new Animation();
            animation.Initialize(currentTextures[0], Vector2.Zero, 120, 120, 8, 200, Color.White, 1f, true);
        }

        public static void LoadContent(ContentManager manager)
        {
            basicTextures = new List<Texture2D>();
            pumpkinTextures = new List<Texture2D>();
            vampTextures = new List<Texture2D>();

            basicTextures.Add(manager.Load<Texture2D>("Plants/MonsterPlantRight"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/MonsterPlantLeft"));

            // Pumpkin and Vamp get a single texture, which is enough because only the Basic branch
            // in Update switches to index 1.
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/MonsterPlantRight"));

            vampTextures.Add(manager.Load<Texture2D>("Plants/MonsterPlantRight"));

            plantBirth = manager.Load<SoundEffect>("Sounds/Plants");
        }

        public void Update(GameTime gameTime, Vector2 playerPosition)
        {
            animation.Position = Position;
            animation.Update(gameTime);

           
            switch(plantType)
            {
                case PlantType.Basic:

                    // Move
                    Position += direction;

                    // Change direction off walls
                    if (Position.X < 75 || Position.X  > 675)
                        direction.X = direction.X * -1;
                    if (Position.Y < 200 || Position.Y > 790)
                        direction.Y = direction.Y * -1;

                    // A new Basic plant starts with right true and a non-negative X direction, so
                    // the first re-initialization happens only after its first bounce off the
                    // right bound.
                    if (direction.X > 0 && !right)
                    {
                        animation.Initialize(currentTextures[0], Vector2.Zero, 120, 120, 8, 200, Color.White, 1f, true);
                        right = true;
                    }
                    else if (direction.X < 0 && right)
                    {
                        animation.Initialize(currentTextures[1], Vector2.Zero, 120, 120, 8, 200, Color.White, 1f, true);
                        right = false;
                    }

                    break;

                case PlantType.Pumpkin:

                    // Pumpkin plant does not move

                    break;

                case PlantType.Vamp:
                    
                    // Head straight towards the player
                    direction = new Vector2(playerPosition.X - Position.X, playerPosition.Y - Position.Y);
                    // On the player's own spot there is no way to head, and normalizing zero gives NaN.
                    if (direction != Vector2.Zero)
                        direction.Normalize();

                    // After normalizing, a Vamp moves one unit per update, a third of a Basic
                    // plant's speed.
                    Position += direction;

                    break;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            animation.Draw(spriteBatch);
        }

        /// <summary>
        /// Maps the enum back to the int codes the constructor accepts, so 0, 1 and 2 match on both
        /// sides.
        /// </summary>
        public int GetPlantType()
        {
            if (plantType == PlantType.Basic) return 0;
            else if (plantType == PlantType.Pumpkin) return 1;
            else return 2;
        }
    }
}
