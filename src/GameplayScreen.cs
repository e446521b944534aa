/*
 * Runs one round of a garden game on a 6x6 field. Plants spawn at random and can be watered,
 * trimmed or picked; overgrown type 1 plants burst through PumpkinExplode, and other overgrown
 * plants turn into MonsterPlants that follow the player. Each Update rolls for a new plant in
 * AddPlantChance and converts overgrown plants. It then moves the player, resolves pickups and
 * monster hits, and advances the front grenade, whose blast removes monsters for points. The
 * plantsHere grid and the plants list move together: each path that adds or removes a plant also
 * sets or clears its cell, using the position formula in AddPlant. After the player dies, a frame
 * counter runs and then hands the game to a background and a DeathScreen.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WapopolisGames;
using Microsoft.Xna.Framework.Media;
#endregion

namespace GameJam2013
{
    class GameplayScreen: GameScreen
    {
        /// <summary>
        /// Occupancy of the 6x6 planting grid, indexed [column][row]; a cell is true while a plant
        /// from the plants list sits there. Cell (x, y) maps to pixel position (100x+125,
        /// 100y+230), so cell (3, 2) sits at (425, 430).
        /// </summary>
        private bool[][] plantsHere;

        /// <summary>
        /// Plants still growing on the field; each entry's cell in plantsHere is marked true.
        /// </summary>
        private List<Plant> plants;
        /// <summary>
        /// Overgrown plants of types other than 1 end up here; they are updated with the player's
        /// position and hurt the player on contact.
        /// </summary>
        private List<MonsterPlant> monsterPlants;
        /// <summary>
        /// Thrown grenades in throw order. Only the first entry is updated, so later throws wait
        /// untouched until it explodes and is removed.
        /// </summary>
        private List<PumpkinGrenade> grenades;

        private Random random;

        SpriteBatch spriteBatch;
        
        private Player player;

        private Texture2D playerTexture;
        private Texture2D mainBackground;
        private Texture2D fade;

        private Texture2D healthBarBorder;
        private Texture2D healthBar;

        /// <summary>
        /// Counts every AddPlant call, including the first plant placed in LoadContent, and nothing
        /// in this class lowers it. Once it passes 32, type 2 plants spawn only while another type
        /// 2 plant is already growing.
        /// </summary>
        private int capacity;
        /// <summary>
        /// Spawn stage: 0 at start, 1 once the score passes 200, 2 once it passes 1000. Stage 1
        /// allows type 1 spawns and stage 2 also allows type 2.
        /// </summary>
        private int beginning;
        /// <summary>
        /// Exclusive upper bound of the per-frame spawn roll; only rolls below 20 spawn anything,
        /// so at 8000 the chance is at most 20 in 8000 per frame. It only ever decreases, down to a
        /// floor of 3000.
        /// </summary>
        private int spawnChance;
        private Texture2D explosionTexture;
        private Animation explosion;
        private Texture2D[] makeExplosion;
        private Texture2D[] makeFog;
        private bool throwPumpkin;
        /// <summary>
        /// Fractional frame index into makeExplosion; its integer part picks the frame that is
        /// drawn.
        /// </summary>
        private float explosionCounter;
        /// <summary>
        /// Step added to explosionCounter on each draw; it is multiplied by 1.25 each time, so the
        /// frames speed up.
        /// </summary>
        private float explosionWeight;
        /// <summary>
        /// Fractional frame index into makeFog; with fogWeight at .05, each fog frame stays on
        /// screen for 20 draws.
        /// </summary>
        private float fogCounter;
        private float fogWeight;
        private SpriteFont font;
        /// <summary>
        /// New type 1 plants spawn only while fewer than this many type 1 plants are growing.
        /// </summary>
        private int pumpkinLimit;

        /// <summary>
        /// Set once the player is dead; from then on timer counts Update calls.
        /// </summary>
        private bool beginTimer;
        private int timer;
        private float alpha;
        /// <summary>
        /// Ensures the death-screen hand-off runs once, even though the timer stays above its
        /// threshold on later frames.
        /// </summary>
        private bool death;

        private Texture2D pumpkinExplosionTexture;
        private Animation pumpkinExplosion;

        private SoundEffect finalDeath;

        private Texture2D deadField;
        private SoundEffect pumpExplode;

        private Song gameplayMusic;

        /// <summary>
        /// Sets up empty lists, a clear grid and the starting spawn values; no content is touched
        /// here, so LoadContent must run before Update or Draw.
        /// </summary>
        public GameplayScreen()
        {
            plants = new List <Plant>();
            monsterPlants = new List<MonsterPlant>();
            grenades = new List<PumpkinGrenade>();
            random = new Random();
            //grid of occupied plant slots
            plantsHere = new bool[6][];
            for (int i = 0; i < 6; i++)
            {
                plantsHere[i] = new bool[6];
                for (int j = 0; j < 6; j++)
                {
                    plantsHere[i][j] = false;
                }
            }

            capacity = 0;
            beginning = 0;
            spawnChance = 8000;
            explosionCounter = 0;
            // Draw resets the step to .06 on every draw where playEndBoom is false, so .1 applies
            // only if the boom is already active on the very first draw.
            explosionWeight = .1f;
            fogCounter = 0;
            fogWeight = .05f;
            pumpkinLimit = 6;
            beginTimer = false;
            death = false;
        }

        public override void LoadContent()
        {
            spriteBatch = new SpriteBatch(ScreenManager.GraphicsDevice);
            
            Plant.LoadContent(ScreenManager.Game.Content);
            MonsterPlant.LoadContent(ScreenManager.Game.Content);
            PumpkinGrenade.LoadContent(ScreenManager.Game.Content);

            // Both arrays must exist before AddFogComponents and AddExplosionComponents fill them
            // by index; their lengths, 8 and 30, also bound the frame counters used in Draw.
            makeExplosion = new Texture2D[8];
            makeFog = new Texture2D[30];
            AddFogComponents();
            AddExplosionComponents();

            // The round starts with one type 1 plant in a random cell. It goes through AddPlant on
            // a grid that is still empty, so the cell is marked and capacity becomes 1.
            AddPlant(1, random.Next(6), random.Next(6));
            //gets the explosion textures and creates explosion
            explosionTexture = ScreenManager.Game.Content.Load<Texture2D>("explosion");
            // explosion and pumpkinExplosion start empty and receive a texture and position
            // through Initialize only when a grenade or a type 1 plant goes off.
            explosion = new Animation();

            pumpkinExplosionTexture = ScreenManager.Game.Content.Load<Texture2D>("Plants/badPumpkinLvl4");
            pumpkinExplosion = new Animation();

            font = ScreenManager.Game.Content.Load<SpriteFont>("Fonts/gameFont");
            mainBackground = ScreenManager.Game.Content.Load<Texture2D>("map");
            deadField = ScreenManager.Game.Content.Load<Texture2D>("Background/destroyedMap");
            fade = ScreenManager.Game.Content.Load<Texture2D>("Background/Fade");
            healthBarBorder = ScreenManager.Game.Content.Load<Texture2D>("healthBarBorder");
            healthBar = ScreenManager.Game.Content.Load<Texture2D>("healthBar");
           
            playerTexture = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowRight");
            // The player must exist before addPlayerAnimations, which registers every animation on
            // it.
            player = new Player(playerTexture);
            addPlayerAnimations();

            gameplayMusic = ScreenManager.Game.Content.Load<Song>("Sounds/gamePlay");
            finalDeath = ScreenManager.Game.Content.Load<SoundEffect>("Sounds/finalDeath");
            pumpExplode = ScreenManager.Game.Content.Load<SoundEffect>("Sounds/pumpExplode");
            // Music starts as soon as loading finishes and loops; PlayMusic swallows any playback
            // exception.
            PlayMusic(gameplayMusic);
        }

        /// <summary>
        /// Disposes the SpriteBatch made in LoadContent; textures and sounds were loaded through
        /// the game's shared ContentManager and are not unloaded here.
        /// </summary>
        public override void UnloadContent()
        {
            spriteBatch.Dispose();
            base.UnloadContent();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // A spawn roll happens on every Update, even while the player is dead or busy with an
            // animation.
            AddPlantChance();

            //updates each plant
            foreach (Plant plant in plants)
            {
                plant.Update(gameTime);
                // Watering and trimming act only on plants that currently accept them and that the
                // player's shrunken box overlaps, so several plants can be tended in the same
                // frame.
                if (player.Watering && plant.CanWater)
                {
                    if (checkPlayerToPlantCollision(plant))
                    {
                        plant.WaterPlant();
                    }
                }
                if (player.Trimming && plant.CanTrim)
                {
                    if (checkPlayerToPlantCollision(plant))
                    {
                        plant.TrimPlant();
                    }
                }
            }

            // Walks backwards so RemoveAt does not shift entries that are still to be visited. An
            // overgrown plant frees its cell by inverting the AddPlant formula: position (425,
            // 430) gives (425-125)/100 = 3 and (430-230)/100 = 2.
            for (int i = plants.Count - 1; i >= 0; i--)
            {
                if(plants[i].Overgrown == true)
                {
                    plantsHere[(int)(plants[i].Position.X - 125) / 100][(int)(plants[i].Position.Y - 230) / 100] = false;
                    if(plants[i].GetPlantType() == 1)
                    {
                        // PumpkinExplode runs while the plant is still in the list and skips the
                        // plant itself when it corrupts neighbours; the plant is removed only
                        // afterwards.
                        PumpkinExplode(plants[i]);
                          
                        plants.RemoveAt(i);
                    }
                    else
                    {
                        // Any other type becomes a MonsterPlant of the same type at the same spot,
                        // so a monster's type matches the plant it grew from.
                        monsterPlants.Add(new MonsterPlant(plants[i].GetPlantType(), plants[i].Position));
                        plants.RemoveAt(i);
                    }
                }
                try
                {
                    if (plants[i].Picked == true)
                    {
                        plantsHere[(int)(plants[i].Position.X - 125) / 100][(int)(plants[i].Position.Y - 230) / 100] = false;
                        plants.RemoveAt(i);
                    }
                }
                catch
                {
                    ;
                }
            }

            // Monsters move on every frame using the player's position, whether the player is busy
            // or dead.
            foreach(MonsterPlant mPlant in monsterPlants)
            {
                mPlant.Update(gameTime, player.position);
            }

            //updates player
            if (player.dead != true)
            {
                // While an animation plays, the player cannot move, pick, throw or take monster
                // hits; all of these are checked only on the else branch.
                if (player.playingAnimation)
                {
                    player.playAnimation(gameTime);
                }
                else
                {
                    player.Update(gameTime);
                    pickPlant();
                    // createPumpkin is a one-shot flag; clearing it here makes each throw add
                    // exactly one grenade at the player's position and facing.
                    if (player.createPumpkin)
                    {
                        grenades.Add(new PumpkinGrenade(player.position, player.dir));
                        player.createPumpkin = false;
                    }
                    // Each monster that overlaps the player calls updateHealth(2) in the same
                    // frame. Setting playingAnimation then keeps this block from running on later
                    // frames while the flag stays set.
                    foreach (MonsterPlant mPlant in monsterPlants)
                    {
                        if (checkPlayerToEnemyCollision(mPlant))
                        {
                            player.updateHealth(2);
                            player.playingAnimation = true;
                        }
                    }
                }
            }
            else
            {
                // Once the player is dead, only the player's animation advances and the end timer
                // starts counting.
                player.playAnimation(gameTime);
                beginTimer = true;
            }
            // When the front grenade reports Exploded, a blast is placed 30 pixels above it and
            // tested against every monster before the grenade is dropped from the queue.
            if (grenades.Count > 0)
            {
                grenades[0].Update(gameTime);
                if (grenades[0].Exploded)
                {
                    explosion.Initialize(explosionTexture,
                           new Vector2(grenades[0].Position.X, grenades[0].Position.Y - 30),
                           80, 80, 5, 150,
                           Color.White, 1.0f, false);
                    // Walks backwards so removals do not skip monsters. A type 0 monster scores
                    // 300 and a type 2 monster scores 500; any other type is removed without
                    // points.
                    for (int i = monsterPlants.Count - 1; i >= 0; i--)
                    {
                        if (checkExplosionToMonsterCollision(explosion, monsterPlants[i]))
                        {
                            if (monsterPlants[i].GetPlantType() == 0) player.Score += 300;
                            else if (monsterPlants[i].GetPlantType() == 2) player.Score += 500;
                            
                            monsterPlants.RemoveAt(i);
                        }
                    }
                    grenades.RemoveAt(0);
                }
            }
            try
            {
                explosion.Update(gameTime);
            }
            catch
            {
                ;
            }

            try
            {
                pumpkinExplosion.Update(gameTime);
            }
            catch
            {
                ;
            }

            // timer counts Update calls after death; on the 301st call the screen adds a
            // background and a DeathScreen that carries the final score, then marks itself as
            // exiting.
            if (beginTimer)
            {
                timer++;
            }
            if (timer > 0)
            {
                alpha += 0.0001f;
                if (timer > 300 && !death)
                {

                    ScreenManager.AddScreen(new BackgroundScreen("Background/Ghostlost"), null);
                    ScreenManager.AddScreen(new DeathScreen("  ", player.Score), ControllingPlayer);

                    IsExiting = true;
                    death = true;
                }
            }
           
            
        }

        public override void HandleInput(InputState input)
        {
 
        }



        /// <summary>
        /// Draws back to front: field, then either the dead-field overlay or the living scene, then
        /// the player's boom, fog, player and HUD, so each later item covers the earlier ones.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();

            spriteBatch.Draw(mainBackground, new Vector2(0, -50), Color.White);
            
                
                


            // After death, the destroyed field covers the normal background, and plants, monsters,
            // grenades and blasts are no longer drawn.
            if (player.dead == true)
            {
                spriteBatch.Draw(deadField, new Vector2(0, -50), Color.White);
            }

            if (player.dead != true)
            {
                foreach (Plant plant in plants)
                {
                    plant.Draw(spriteBatch);
                }
                foreach (MonsterPlant mPlant in monsterPlants)
                {
                    mPlant.Draw(spriteBatch);
                }
                foreach (PumpkinGrenade grenade in grenades)
                {
                    grenade.Draw(spriteBatch);
                }

                //draw explosion
                try
                {
                    explosion.Draw(spriteBatch);
                }

                catch
                {
                    ;
                }
                try
                {
                    pumpkinExplosion.Draw(spriteBatch);
                }
                catch
                {
                    ;
                }
            }

            // The boom advances in Draw rather than Update, so its pace follows draw calls.
            // Starting from a step of .06 that grows by 1.25 on each draw, the counter reads 0.06,
            // 0.135, 0.229 and so on. Once it reaches 8, nothing more is drawn until playEndBoom
            // clears and both values are reset.
            if (player.playEndBoom)
            {
                if(explosionCounter < makeExplosion.Length)
                {
                    int counter = (int)explosionCounter;
                    spriteBatch.Draw(makeExplosion[counter], new Vector2(player.position.X - 600, player.position.Y - 600), Color.White);
                    explosionCounter += explosionWeight;
                    explosionWeight *= 1.25f;
                }
                
            }
            else{
                explosionCounter = 0;
                explosionWeight = .06f;
            }

            // The fog runs through its 30 frames at one frame per 20 draws and then wraps. The
            // wrapping draw shows frame 0 so no draw is left without fog.
            if (fogCounter < makeFog.Length)
            {
                int counter = (int)fogCounter;
                spriteBatch.Draw(makeFog[counter], new Vector2(0, -50), Color.White);
                fogCounter += fogWeight;
            }
            else
            {
                fogCounter = 0;
                spriteBatch.Draw(makeFog[0], new Vector2(0, -50), Color.White);
            }


   

            // The player is drawn after the fog so the fog never covers it.
            player.Draw(spriteBatch);

            spriteBatch.DrawString(font, "Score: " + player.Score, new Vector2(500, 20), Color.ForestGreen);
            spriteBatch.Draw(healthBarBorder, new Vector2(50, 20), Color.White);
            // At 30 health the bar is 267 pixels wide, and its width scales linearly below that:
            // health 15 gives (int)(267*15/30.0) = 133. The 30.0 keeps the division in floating
            // point.
            spriteBatch.Draw(healthBar, new Rectangle(50, 20, (int) (267* player.health/30.0), 63), null, Color.White);

         


            spriteBatch.End();

            base.Draw(gameTime);
        }

        /// <summary>
        /// The player box is centred on player.position and shrunk by 10 pixels on each side. The
        /// monster box is 60 wide and 80 tall, centred on the monster's position.
        /// </summary>
        public bool checkPlayerToEnemyCollision(MonsterPlant mPlant)
        {
            Rectangle player_rect = new Rectangle(
                (int)player.position.X - player.width / 2 + 10,
                (int)player.position.Y - player.height / 2 + 10,
                player.width - 20, player.height - 20);

            Rectangle plant_rect = new Rectangle(
                (int)mPlant.Position.X - 30,
                (int)mPlant.Position.Y - 40,
                60, 80);

            if (player_rect.Intersects(plant_rect))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same shrunken player box; the plant box is 80 by 80 around the plant's
        /// position. Neighbouring cells are 100 apart, so plant boxes leave a 20-pixel gap between
        /// them.
        /// </summary>
        public bool checkPlayerToPlantCollision(Plant plant)
        {
            Rectangle player_rect = new Rectangle(
                (int)player.position.X - player.width / 2 + 10,
                (int)player.position.Y - player.height / 2 + 10,
                player.width - 20, player.height - 20);

            Rectangle plant_rect = new Rectangle(
                (int)plant.Position.X - 40,
                (int)plant.Position.Y - 40,
                80, 80);

            if (player_rect.Intersects(plant_rect))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The blast box is one animation frame centred on the animation's position. The monster
        /// box here is 72 by 100, a little larger than the one used for contact with the player.
        /// </summary>
        public bool checkExplosionToMonsterCollision(Animation explosion, MonsterPlant mPlant)
        {
            Rectangle explosion_rect = new Rectangle(
                (int)explosion.Position.X - explosion.FrameWidth / 2,
                (int)explosion.Position.Y - explosion.FrameHeight / 2,
                explosion.FrameWidth, explosion.FrameHeight);

            Rectangle plant_rect = new Rectangle(
                (int)mPlant.Position.X - 36,
                (int)mPlant.Position.Y - 50,
                72, 100);

            if (explosion_rect.Intersects(plant_rect))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Picks one cell and one roll per call. The tests fall through: a roll below 5 that fails
        /// the type 2 conditions can still spawn type 1 or type 0, and a roll below 7 that fails
        /// type 1 can still spawn type 0. Every branch requires the picked cell to be free, so a
        /// roll that lands on an occupied cell spawns nothing.
        /// </summary>
        public void AddPlantChance()
        {
            int pickX = random.Next(6);
            int pickY = random.Next(6);
            int pick = random.Next(spawnChance);
           
            // Type 2 needs stage 2, plus either a type 2 plant already growing or a capacity count
            // of 32 or less.
            if (pick < 5 && !plantsHere[pickX][pickY] && (checkVamps() || capacity <= 32) && beginning > 1)
            {
                AddPlant(2, pickX, pickY);
            }
            else if (pick < 7 && !plantsHere[pickX][pickY] && totalPumps() < pumpkinLimit && beginning > 0)
            {
                AddPlant(1, pickX, pickY);
            }
            else if (pick < 20 && !plantsHere[pickX][pickY])
            {
                AddPlant(0, pickX, pickY);
            }

            // The stage read here is the one set on the previous call. Per call, the drops add up
            // to 1 at stage 1, 2 once the score passes 200, and 12 once it passes 1000. Clamp
            // keeps the value at 3000 or more; its upper bound of spawnChance + 1 never limits a
            // decrease.
            if(beginning > 0)
            {
                spawnChance = (int)MathHelper.Clamp(spawnChance - 1, 3000, spawnChance + 1);
            }
            // Both score checks run every frame. The 1000 check comes last, so above 1000
            // beginning stays at 2 and vamp plants can spawn.
            if (player.Score > 200)
            {
                beginning = 1;
                spawnChance = (int)MathHelper.Clamp(spawnChance - 1, 3000, spawnChance + 1);
            }
            if(player.Score > 1000)
            {
                beginning = 2;
                spawnChance = (int)MathHelper.Clamp(spawnChance - 10, 3000, spawnChance + 1);
            }
        }

        /// <summary>
        /// Places a new plant from Plant.AddPlant at its cell's pixel position and marks the cell.
        /// It does not check plantsHere itself, so callers must pass a free cell, as AddPlantChance
        /// does.
        /// </summary>
        public void AddPlant(int type, int randX, int randY)
        {
            Plant use = Plant.AddPlant(type);
            use.Position = new Vector2(100 * randX + 125, 100 * randY + 230);
            plants.Add(use);
            plantsHere[randX][randY] = true;
            capacity++;
        }

        /// <summary>
        /// True as soon as any growing plant has type 2; monsters made from type 2 plants do not
        /// count, because they have left this list.
        /// </summary>
        private bool checkVamps()
        {
            foreach(Plant plant in plants)
            {
                if(plant.GetPlantType() == 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the type 1 plants still growing, for the comparison with pumpkinLimit in
        /// AddPlantChance.
        /// </summary>
        private int totalPumps()
        {
            int num = 0;
            foreach(Plant plant in plants)
            {
                if(plant.GetPlantType() == 1)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Walks backwards so removing a taken type 1 plant does not skip the next entry. A grown
        /// type 0 plant stays in the list; picking it starts both the player's and the plant's
        /// animations. Because Update calls this only while no player animation plays, the pick
        /// does not repeat on the following frames.
        /// </summary>
        public void pickPlant()
        {
            for (int i = plants.Count - 1; i >= 0; i--)
            {
                Plant use = plants[i];
                // A grown pumpkin is taken only if the player is not already carrying one; it
                // leaves the list at once and frees its grid cell in plantsHere.
                if (checkPlayerToPlantCollision(use) && use.GetPlantType() == 1 && !player.hasPumpkin && use.Grown)
                {
                    player.hasPumpkin = true;
                    plantsHere[(int)(use.Position.X - 125) / 100][(int)(use.Position.Y - 230) / 100] = false;
                    plants.Remove(use);
                }
                if (checkPlayerToPlantCollision(use) && use.GetPlantType() == 0 && use.Grown)
                {
                    player.playingAnimation = true;
                    player.pickFruit();
                    use.playAnimation();
                }
            }
        }

        /// <summary>
        /// Registers every player animation under a string key, each with its own texture sheet.
        /// Only the four move animations pass true as the last argument; all the others pass false.
        /// </summary>
        public void addPlayerAnimations()
        {

            //add player move animations
            player.AddAnimation("moveRight", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveRight"), 4, 200, true);
            player.AddAnimation("moveUp", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveUp"), 5, 200, true);
            player.AddAnimation("moveLeft", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveLeft"), 4, 200, true);
            player.AddAnimation("moveDown", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostMoveDown"), 5, 200, true);

            //add player attack animations
            player.AddAnimation("throwPumpkinRight", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowRight"), 5, 100, false);
            player.AddAnimation("throwPumpkinUp", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowUp"), 5, 100, false);
            player.AddAnimation("throwPumpkinLeft", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowLeft"), 5, 100, false);
            player.AddAnimation("throwPumpkinDown", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostThrowDown"), 5, 100, false);

            //add player trim animations
            player.AddAnimation("trimRight", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimRight"), 5, 100, false);
            player.AddAnimation("trimUp", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimUp"), 5, 100, false);
            player.AddAnimation("trimLeft", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimLeft"), 5, 100, false);
            player.AddAnimation("trimDown", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostTrimDown"), 5, 100, false);

            //add player water animations
            player.AddAnimation("waterRight", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterRight"), 5, 100, false);
            player.AddAnimation("waterUp", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterUp"), 5, 100, false);
            player.AddAnimation("waterLeft", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterLeft"), 5, 100, false);
            player.AddAnimation("waterDown", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostWaterDown"), 5, 100, false);

            //add player carry animations
            player.AddAnimation("carryRight", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostCarryRight"), 4, 100, false);
            player.AddAnimation("carryUp", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostCarryUp"), 5, 100, false);
            player.AddAnimation("carryLeft", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostCarryLeft"), 4, 100, false);
            player.AddAnimation("carryDown", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostCarryDown"), 5, 100, false);

            //add player happy animations
            player.AddAnimation("happy", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostHappy"), 4, 150, false);

            //add player hurt animations
            player.AddAnimation("hurt", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostHurt"), 3, 150, false);

            //add player death animation
            player.AddAnimation("death", ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostDeath"), 15, 70, false);
        }

        /// <summary>
        /// Loads the eight boom frames in playback order, because Draw indexes them by the integer
        /// part of explosionCounter.
        /// </summary>
        public void AddExplosionComponents()
        {
            makeExplosion[0] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosioni");
            makeExplosion[1] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosionii");
            makeExplosion[2] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosioniii");
            makeExplosion[3] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosioniv");
            makeExplosion[4] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosionv");
            makeExplosion[5] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosionvi");
            makeExplosion[6] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosionvii");
            makeExplosion[7] = ScreenManager.Game.Content.Load<Texture2D>("Ghost/GhostExplosion/GhostExplosionviii");
        }

        /// <summary>
        /// Loads the 30 fog frames in playback order, because Draw steps through them by the
        /// integer part of fogCounter.
        /// </summary>
        public void AddFogComponents()
        {
            makeFog[0] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog1");
            makeFog[1] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog2");
            makeFog[2] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog3");
            makeFog[3] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog4");
            makeFog[4] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog5");
            makeFog[5] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog6");
            makeFog[6] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog7");
            makeFog[7] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog8");
            makeFog[8] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog9");
            makeFog[9] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog10");
            makeFog[10] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog11");
            makeFog[11] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog12");
            makeFog[12] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog13");
            makeFog[13] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog14");
            makeFog[14] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog15");
            makeFog[15] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog16");
            makeFog[16] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog17");
            makeFog[17] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog18");
            makeFog[18] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog19");
            makeFog[19] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog20");
            makeFog[20] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog21");
            makeFog[21] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog22");
            makeFog[22] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog23");
            makeFog[23] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog24");
            makeFog[24] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog25");
            makeFog[25] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog26");
            makeFog[26] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog27");
            makeFog[27] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog28");
            makeFog[28] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog29");
            makeFog[29] = ScreenManager.Game.Content.Load<Texture2D>("Fogs/fog30");
        }

        /// <summary>
        /// Corrupts every other growing plant whose 100-pixel box meets the 120-pixel blast box. It
        /// then calls ExplodePump on the plant itself, re-initialises the single pumpkinExplosion
        /// animation at its position and plays the sound, so a later burst moves that one animation
        /// to the new spot.
        /// </summary>
        public void PumpkinExplode(Plant pump)
        {
            foreach(Plant plant in plants)
            {
                if(pump != plant && checkPumpExplodeCollision(pump, plant))
                {
                    plant.Corrupt();
                }
            }

            pump.ExplodePump();
            pumpkinExplosion.Initialize(pumpkinExplosionTexture,
                           new Vector2(pump.Position.X, pump.Position.Y),
                           120, 120, 10, 150,
                           Color.White, 1.0f, false);

            pumpExplode.Play();
        }

        /// <summary>
        /// Boxes whose centres are 100 pixels apart, like neighbouring cells, overlap by 10 pixels:
        /// the blast reaches X+60 and the neighbour starts at X+50. So all eight surrounding cells,
        /// diagonals included, are hit, while cells two apart start at X+150 and are missed by 90
        /// pixels.
        /// </summary>
        public bool checkPumpExplodeCollision(Plant pump, Plant other)
        {
            Rectangle pump_rect = new Rectangle(
                (int)pump.Position.X - 60,
                (int)pump.Position.Y - 60,
                120, 120);

            Rectangle plant_rect = new Rectangle(
                (int)other.Position.X - 50,
                (int)other.Position.Y - 50,
                100, 100);

            if (pump_rect.Intersects(plant_rect))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// IsRepeating is set only if Play returns without throwing; an exception from either call
        /// is swallowed, which leaves the game running without music.
        /// </summary>
        public void PlayMusic(Song song)
        {
            // Due to the way the MediaPlayer plays music,
            // we have to catch the exception. Music will play when the game is not tethered
            try
            {
                // Play the music
                MediaPlayer.Play(song);
                // Loop the currently playing song
                MediaPlayer.IsRepeating = true;
            }
            catch { }
        }

    }
}
