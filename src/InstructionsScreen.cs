/*
 * Shows the instructions between the menu and gameplay: six text paragraphs on a translucent
 * panel, five of them with a demo animation drawn beside them. LoadContent fills five lists with
 * four Animation objects each. On every update, checkAnimations advances each list's index to the
 * next animation (wrapping 3 to 0) once the current one is no longer active, and Draw shows only
 * the animation at each current index. Update also counts frames in pause and, once more than 100
 * have passed and Enter is held, loads the gameplay screen through the loading screen. LoadContent
 * must run before Update or Draw, because both index into the lists it creates.
 */
using System.Collections.Generic;
using WapopolisGames;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameJam2013
{
    public class InstructionsScreen : MenuScreen
    {
        /// <summary>
        /// Paragraph texts, set once in the constructor and drawn unchanged every frame.
        /// </summary>
        private string steve;
        private string walk;
        private string water;
        private string trim;
        private string pumpkin;
        private string monsterPlant;

        /// <summary>
        /// Each index selects the playing animation in the matching list; checkAnimations keeps it
        /// between 0 and 3.
        /// </summary>
        private int walkIndex;
        private int waterIndex;
        private int trimIndex;
        private int pumpkinIndex;
        private int monsterIndex;

        /// <summary>
        /// Each list holds four animations that play in turn at one spot on screen.
        /// </summary>
        private List<Animation> walkingAnimations;
        private List<Animation> wateringAnimations;
        private List<Animation> trimmingAnimations;
        private List<Animation> pumpkinAnimations;
        private List<Animation> monsterAnimations;

        private List<Texture2D> walkingTextures;
        private List<Texture2D> wateringTextures;
        private List<Texture2D> trimmingTextures;
        private List<Texture2D> pumpkinTextures;
        private List<Texture2D> monsterTextures;

        /// <summary>
        /// Loaded in LoadContent and used for every string Draw writes.
        /// </summary>
        private SpriteFont font;
        private SpriteFont font2;

        /// <summary>
        /// Counts Update calls, not elapsed time. It is tested before it is incremented, so Enter
        /// first counts on the 102nd update, about 1.7 seconds at 60 updates per second.
        /// </summary>
        int pause;

        public InstructionsScreen(string gameName)
            : base(gameName)
        {
            // Create menu entry
            MenuEntry back = new MenuEntry("Back");

            // Add events
            back.Selected += MainMenuEntrySelected;

            // Add entry to menu
            MenuEntries.Add(back);

            // The embedded \n breaks set each paragraph's lines, because DrawString does not wrap
            // text; the 70 to 100 pixel gaps between paragraphs in Draw leave room for these
            // lines.
            steve = "Steve the Ghost wants to build a large beautiful garden. \nHelp take care of the plants to make them grow to" +
                " \ntheir full potential";
            walk = "Visit the many different plants by moving with the ARROW keys";
            water = "Use the Z button to water the plants and promote their growth, \nhowever, watering will also promote their overgrowth";
            trim = "Use the X button to trim the plants to help remove the \novergrowth";
            monsterPlant = "If the plants overgrow too much, they'll become angry, \nturn evil and pop out of the ground and become a danger.";
            pumpkin = "When a pumpkin is full grown, you can pick it up \nand use it as a grenade to eliminate " + 
                "\nthe evil plants running around the screen";

            walkIndex = 0;
            waterIndex = 0;
            trimIndex = 0;
            pumpkinIndex = 0;
            monsterIndex = 0;

            pause = 0;
        }

        /// <summary>
        /// Every list gets exactly four animations, which checkAnimations depends on when it wraps
        /// index 3 back to 0.
        /// </summary>
        public override void LoadContent()
        {
            walkingAnimations = new List<Animation>();
            wateringAnimations = new List<Animation>();
            trimmingAnimations = new List<Animation>();
            pumpkinAnimations = new List<Animation>();
            monsterAnimations = new List<Animation>();

            walkingAnimations.Add(new Animation());
            // The walking row cycles right, up, left, down. Every demo animation here passes false
            // as its last argument, while MonsterPlant passes true, and the rotation only moves on
            // once an animation stops reporting Active.
            walkingAnimations[0].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveRight"), Vector2.Zero, 80, 80, 4, 200, Color.White, 1f, false);
            walkingAnimations.Add(new Animation());
            walkingAnimations[1].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveUp"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            walkingAnimations.Add(new Animation());
            walkingAnimations[2].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveLeft"), Vector2.Zero, 80, 80, 4, 200, Color.White, 1f, false);
            walkingAnimations.Add(new Animation());
            walkingAnimations[3].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveDown"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);

            wateringAnimations.Add(new Animation());
            wateringAnimations[0].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterRight"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            wateringAnimations.Add(new Animation());
            wateringAnimations[1].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterUp"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            wateringAnimations.Add(new Animation());
            wateringAnimations[2].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterLeft"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            wateringAnimations.Add(new Animation());
            wateringAnimations[3].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterDown"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);

            trimmingAnimations.Add(new Animation());
            trimmingAnimations[0].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimRight"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            trimmingAnimations.Add(new Animation());
            trimmingAnimations[1].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimUp"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            trimmingAnimations.Add(new Animation());
            trimmingAnimations[2].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimLeft"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            trimmingAnimations.Add(new Animation());
            trimmingAnimations[3].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimDown"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);

            pumpkinAnimations.Add(new Animation());
            pumpkinAnimations[0].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowRight"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            pumpkinAnimations.Add(new Animation());
            pumpkinAnimations[1].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowUp"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            pumpkinAnimations.Add(new Animation());
            pumpkinAnimations[2].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowLeft"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);
            pumpkinAnimations.Add(new Animation());
            pumpkinAnimations[3].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowDown"), Vector2.Zero, 80, 80, 5, 200, Color.White, 1f, false);

            monsterAnimations.Add(new Animation());
            // The monster row steps through plant stages, and its last entry uses the same 120 by
            // 120 frame size and texture that MonsterPlant gives a spawned monster.
            monsterAnimations[0].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Plants/normalPlantBud"), Vector2.Zero, 100, 100, 4, 200, Color.White, 1f, false);
            monsterAnimations.Add(new Animation());
            monsterAnimations[1].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Plants/BadPlant2"), Vector2.Zero, 100, 100, 8, 200, Color.White, 1f, false);
            monsterAnimations.Add(new Animation());
            monsterAnimations[2].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Plants/BadPlant3"), Vector2.Zero, 100, 100, 8, 200, Color.White, 1f, false);
            monsterAnimations.Add(new Animation());
            monsterAnimations[3].Initialize(ScreenManager.Game.Content.Load<Texture2D>("Plants/MonsterPlantRight"), Vector2.Zero, 120, 120, 8, 200, Color.White, 1f, false);

            // Loaded before base.LoadContent so the font exists before the inherited content
            // loading runs.
            font = ScreenManager.Game.Content.Load<SpriteFont>("Fonts/instructionsFont");

            base.LoadContent();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Both conditions must hold on the same update: an Enter held during the first 101
            // updates does nothing, while an Enter held afterwards starts the game on the next
            // update.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter) && pause > 100)
            {
                // The switch to GameplayScreen is left to LoadingScreen.Load; nothing here marks
                // this screen as exiting.
                LoadingScreen.Load(ScreenManager, true, null,
                               new GameplayScreen());
            }

            // Runs before pause is incremented, so animations advance even on the update that
            // starts loading the game.
            checkAnimations(gameTime);

            pause++;
            
            // Keeps the inherited menu update running after this screen's own input and animation
            // handling.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {}

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            Color backColor = new Color(0, 0, 0, 0.5f);
            // The same half-alpha black panel as the credits screen, here covering x 5 to 755 and
            // y 135 to 660 behind all six paragraphs.
            spriteBatch.Draw(ScreenManager.Game.Content.Load<Texture2D>("Background/blank"),
                    new Rectangle(5, 135, 750, 525), backColor);

            spriteBatch.DrawString(font, steve, new Vector2(250,150), Color.Gold);
            spriteBatch.DrawString(font, walk, new Vector2(250,250), Color.Gold);
            spriteBatch.DrawString(font, water, new Vector2(250, 320), Color.Gold);
            spriteBatch.DrawString(font, trim, new Vector2(250, 400), Color.Gold);
            spriteBatch.DrawString(font, monsterPlant, new Vector2(250, 480), Color.Gold);
            spriteBatch.DrawString(font, pumpkin, new Vector2(250, 560), Color.Gold);
            spriteBatch.DrawString(font, "Press ENTER to begin", new Vector2(250, 640), Color.Tomato);

            // The position is reassigned every frame because four Animation objects share one spot
            // beside their paragraph. Each demo sits 20 to 30 pixels below its text's top y; for
            // example, the walk text is at 250 and its animation at 270.
            walkingAnimations[walkIndex].Position = new Vector2(120, 270);
            walkingAnimations[walkIndex].Draw(spriteBatch);

            wateringAnimations[waterIndex].Position = new Vector2(120, 350);
            wateringAnimations[waterIndex].Draw(spriteBatch);

            trimmingAnimations[trimIndex].Position = new Vector2(120, 430);
            trimmingAnimations[trimIndex].Draw(spriteBatch);

            pumpkinAnimations[pumpkinIndex].Position = new Vector2(120, 590);
            pumpkinAnimations[pumpkinIndex].Draw(spriteBatch);

            // Drawn after the pumpkin row but placed at y 510, beside the overgrowth paragraph at
            // 480; draw order does not decide vertical order here.
            monsterAnimations[monsterIndex].Position = new Vector2(120, 510);
            monsterAnimations[monsterIndex].Draw(spriteBatch);

            spriteBatch.End();
        }

        /// <summary>
        /// Applies the same step to each of the five rows: an inactive animation sends the index to
        /// the next entry and activates it, and an active one is updated. For example, walkIndex 3
        /// going inactive becomes 0 and walkingAnimations[0] is set active. That newly active entry
        /// is not updated until the following frame.
        /// </summary>
        public void checkAnimations(GameTime gameTime)
        {
            if (!walkingAnimations[walkIndex].Active)
            {
                if (walkIndex < 3) walkIndex++;
                else walkIndex = 0;
                walkingAnimations[walkIndex].Active = true;
            }
            else walkingAnimations[walkIndex].Update(gameTime);

            if (!wateringAnimations[waterIndex].Active)
            {
                if (waterIndex < 3) waterIndex++;
                else waterIndex = 0;
                wateringAnimations[waterIndex].Active = true;
            }
            else wateringAnimations[waterIndex].Update(gameTime);

            if (!trimmingAnimations[trimIndex].Active)
            {
                if (trimIndex < 3) trimIndex++;
                else trimIndex = 0;
                trimmingAnimations[trimIndex].Active = true;
            }
            else trimmingAnimations[trimIndex].Update(gameTime);

            if (!pumpkinAnimations[pumpkinIndex].Active)
            {
                if (pumpkinIndex < 3) pumpkinIndex++;
                else pumpkinIndex = 0;
                pumpkinAnimations[pumpkinIndex].Active = true;
            }
            else pumpkinAnimations[pumpkinIndex].Update(gameTime);

            if (!monsterAnimations[monsterIndex].Active)
            {
                if (monsterIndex < 3) monsterIndex++;
                else monsterIndex = 0;
                monsterAnimations[monsterIndex].Active = true;
            }
            else monsterAnimations[monsterIndex].Update(gameTime);

        }
    }
}
