/*
 * Models one growing plant whose look is driven by two counters: watering raises growthLevel,
 * while time, watering and Corrupt raise overgrowthLevel and trimming lowers it. LoadContent must
 * run once before AddPlant, which picks a shared texture list and growth speed by type number.
 * Each Update call derives the Good or Bad alignment, swaps the sprite animation when the stage
 * changes, runs the water and trim cooldowns, and retunes a haze animation that Draw renders
 * behind the plant only while the plant leans bad. Callers read Grown, Overgrown, Picked and
 * Explode to react.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System.Collections.Generic;

using WapopolisGames;

namespace GameJam2013
{
    class Plant
    {
        /// <summary>
        /// Shared by all plants of a kind. Update and the animation methods use them by position:
        /// 0-3 for good stages 1-4, 4 for the end animation, and 5-7 for bad stages 2-4, so the add
        /// order in LoadContent matters.
        /// </summary>
        static List<Texture2D> basicTextures;
        static List<Texture2D> pumpkinTextures;
        static List<Texture2D> vampTextures;

        /// <summary>
        /// Holds the same list object as the static field it came from, so plants of one type share
        /// their textures.
        /// </summary>
        List<Texture2D> currentTextures;
        Texture2D currentTexture;
        Animation currentAnimation;

        public Vector2 Position;


        bool overgrowing;
        /// <summary>
        /// Amount each WaterPlant call adds to growthLevel, fixed per type by AddPlant.
        /// </summary>
        int growthSpeed;

        /// <summary>
        /// Update's good stage thresholds on this are 50, 100 and 180, and reaching 220 sets Grown.
        /// </summary>
        int growthLevel;
        /// <summary>
        /// Once this exceeds badLimit the plant is Bad, with stage thresholds 50, 100 and 200.
        /// TrimPlant can take it below zero.
        /// </summary>
        int overgrowthLevel;
        int overgrowthRemovalSpeed;

        /// <summary>
        /// Set on entering bad stage 4; no code in this class clears it.
        /// </summary>
        public bool Overgrown
        {
            get;
            set;
        }
        /// <summary>
        /// Set once growthLevel reaches 220 while Good; no code in this class clears it.
        /// </summary>
        public bool Grown
        {
            get;
            set;
        }
        /// <summary>
        /// Cooldown flags: WaterPlant and TrimPlant clear them, and Update sets them again when its
        /// wait counters run out.
        /// </summary>
        public bool CanWater
        {
            get;
            set;
        }
        public bool CanTrim
        {
            get;
            set;
        }
        /// <summary>
        /// Set by Update once the current animation reports it is no longer Active. playAnimation
        /// and ExplodePump pass false as the last Initialize argument, where every other Initialize
        /// call in this class passes true.
        /// </summary>
        public bool Picked
        {
            get;
            set;
        }

        /// <summary>
        /// Set only for pumpkins, on entering bad stage 4.
        /// </summary>
        public bool Explode
        {
            get;
            set;
        }
        
        /// <summary>
        /// Counts Update calls; every 60th call adds 3 to overgrowthLevel.
        /// </summary>
        int timeCount;

        public enum PlantType
        {
            Basic,
            Pumpkin,
            Vamp
        }

        public enum PlantAlignment
        {
            Good,
            Bad
        }

        public enum PlantStage
        { 
            Stage1Good,
            Stage2Good,
            Stage3Good,
            Stage4Good,

            Stage1Bad,
            Stage2Bad,
            Stage3Bad,
            Stage4Bad
        }

        /// <summary>
        /// Counts Update calls since watering; CanWater comes back when this reaches 999.
        /// trimWaitTime does the same for trimming at 99.
        /// </summary>
        int waitTime;
        int trimWaitTime; 

        PlantType plantType;
        PlantAlignment alignment;
        PlantStage plantStage;

        /// <summary>
        /// overgrowthLevel must exceed this for the plant to be Bad. It starts at 50 and becomes
        /// 100 on reaching good stage 3 or on Corrupt.
        /// </summary>
        int badLimit;

        /// <summary>
        /// growthLevel minus overgrowthLevel, recomputed each Update; its sign and size choose how
        /// the haze behaves.
        /// </summary>
        int alignmentVal;

        Animation hazeAnim;

        /// <summary>
        /// Record which haze speeds are in effect, so Initialize runs only on the frame a threshold
        /// of 0, -30 or -60 is crossed rather than every frame.
        /// </summary>
        bool incHaz;
        bool incHaz1;
        bool incHaz2;

        bool decHaz1;
        bool decHaz2;

        static Texture2D haze;
        float alphaValue;

        //constructor
        public Plant(List<Texture2D> textures, int gSpeed, PlantType type)
        {
            // Needs LoadContent to have run first: textures comes from its lists and haze must
            // already be loaded.
            currentTextures = textures;
            currentAnimation = new Animation();
            hazeAnim = new Animation();
            currentAnimation.Initialize(textures[0], Vector2.Zero, 100, 100, 4, 200, Color.White, 1f, true);
            hazeAnim.Initialize(haze, Vector2.Zero, 100, 100, 2, 300, Color.White*0.7f, 1f, true);
            incHaz = false;
            incHaz1 = false;
            incHaz2 = false;
            currentTexture = textures[0];
            growthSpeed = gSpeed;
            plantType = type;
            growthLevel = 0;
            overgrowthLevel = 0;
            overgrowthRemovalSpeed = 10;
            timeCount = 0;
            waitTime = 0;
            trimWaitTime = 0;
            CanWater = true;
            CanTrim = true;
            Picked = false;
            Explode = false;
            overgrowing = false;
            alignment = PlantAlignment.Good;
            plantStage = PlantStage.Stage1Good;
            badLimit = 50;

            alignmentVal = 0;
            alphaValue = 0;
        }

        public static void LoadContent(ContentManager manager)
        {
            //load basic textures
            basicTextures = new List<Texture2D>();
            basicTextures.Add(manager.Load<Texture2D>("Plants/normalPlantBud"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/normalPlant2"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/normalPlant3"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/normalPlantFruit"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/FruitPick"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/BadPlant2"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/BadPlant3"));
            basicTextures.Add(manager.Load<Texture2D>("Plants/BadPlant4"));

            //load pumpkin textures
            pumpkinTextures = new List<Texture2D>();
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/pumpkinLvl1"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/pumpkinLvl2"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/pumpkinLvl3"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/pumpkinLvl4"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/badPumpkinLvl4"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/badPumpkinLvl2"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/badPumpkinLvl3"));
            pumpkinTextures.Add(manager.Load<Texture2D>("Plants/badPumpkinLvl4"));

            haze = manager.Load<Texture2D>("Plants/PlantHaze");
        }

        /// <summary>
        /// Maps 0, 1 and 2 to Basic, Pumpkin and Vamp with growth speeds 75, 50 and 25; any other
        /// number gives null. A Basic plant reaches 220 after three waterings (75, 150, 225), a
        /// Pumpkin after five and a Vamp after nine.
        /// </summary>
        public static Plant AddPlant(int type)
        {
            switch (type)
            {
                case 0:
                    return new Plant(basicTextures, 75, Plant.PlantType.Basic);
                case 1:
                    return new Plant(pumpkinTextures, 50, Plant.PlantType.Pumpkin);
                case 2:
                    return new Plant(basicTextures, 25, Plant.PlantType.Vamp);
                default:
                    return null;
            }
        }

        public void Update(GameTime gameTime)
        {
            // Alignment is worked out again from overgrowthLevel on every call, so a value set
            // elsewhere lasts only until the next Update.
            if (overgrowthLevel > badLimit)
            {
                alignment = PlantAlignment.Bad;
            }
            else
            {
                alignment = PlantAlignment.Good;
            }                      

            // The plantStage checks make each branch set up a new animation only on the frame the
            // stage changes, not on every frame.
            if (alignment == PlantAlignment.Good)
            {
                if (growthLevel >= 220)
                {
                    Grown = true;
                }                    
                // Tested from the highest threshold down so only one stage applies: growthLevel
                // 150 fails 180 and lands in stage 3.
                if (growthLevel >= 180)
                {
                    if (plantStage != PlantStage.Stage4Good)
                    {
                        currentAnimation.Initialize(currentTextures[3], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage4Good;
                        alignment = PlantAlignment.Good;
                    }
                }
                else if (growthLevel >= 100)
                {
                    if (plantStage != PlantStage.Stage3Good)
                    {
                        currentAnimation.Initialize(currentTextures[2], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage3Good;
                        alignment = PlantAlignment.Good;
                        // With the limit at 100, a stage 3 plant takes twice as much overgrowth
                        // before turning Bad.
                        badLimit = 100;
                    }
                }
                else if (growthLevel >= 50)
                {
                    if (plantStage != PlantStage.Stage2Good)
                    {
                        currentAnimation = new Animation();
                        currentAnimation.Initialize(currentTextures[1], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage2Good;
                        alignment = PlantAlignment.Good;
                    }
                }
                else
                {
                    if (plantStage != PlantStage.Stage1Good)
                    {
                        currentAnimation = new Animation();
                        currentAnimation.Initialize(currentTextures[0], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage1Good;
                        alignment = PlantAlignment.Good;
                    }
                }
            }
            else
            {
                // Only reached when overgrowthLevel exceeds badLimit, which is at least 50, so the
                // value here is always 51 or more.
                if (overgrowthLevel >= 200)
                {
                    if (plantStage != PlantStage.Stage4Bad)
                    {
                        currentAnimation.Initialize(currentTextures[7], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage4Bad;
                        alignment = PlantAlignment.Good;
                        Overgrown = true;
                        if (plantType == PlantType.Pumpkin)
                        {
                            Explode = true;
                        }
                    }
                }
                else if (overgrowthLevel >= 100)
                {
                    if (plantStage != PlantStage.Stage3Bad)
                    {
                        currentAnimation.Initialize(currentTextures[6], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage3Bad;
                        alignment = PlantAlignment.Bad;
                    }
                }
                else if (overgrowthLevel >= 50)
                {
                    if (plantStage != PlantStage.Stage2Bad)
                    {
                        currentAnimation = new Animation();
                        currentAnimation.Initialize(currentTextures[5], Position, 100, 100, 8, 200, Color.White, 1f, true);
                        plantStage = PlantStage.Stage2Bad;
                        alignment = PlantAlignment.Bad;
                    }
                }
            }

            currentAnimation.Position = Position;
            currentAnimation.Update(gameTime);
            if (!currentAnimation.Active)
            {
                Picked = true;
            }
            // The passive gain of 3 per 60 calls stops only when Grown and Overgrown are both set.
            if (timeCount % 60 == 59 && !(Grown && Overgrown))
            {
                overgrowthLevel += 3;                
            }

            if (!CanWater)
            {
                waitTime++;
            }
            // waitTime stays 0 while CanWater is true, so this fires 999 calls after watering and
            // then resets the counter.
            if (waitTime % 1000 == 999)
            {
                CanWater = true;
                waitTime = 0;
            }

            if (!CanTrim)
            {
                trimWaitTime++;
            }
            if (trimWaitTime % 100 == 99)
            {
                CanTrim = true;
                trimWaitTime = 0;
            }

            timeCount++;

            alignmentVal = growthLevel - overgrowthLevel;

            if (alphaValue < 1f)
            {
                // Works out to 0.6 times overgrowthLevel / 200; an overgrowthLevel of 100 gives
                // 0.3.
                alphaValue = 1f - ((200-overgrowthLevel)/200f);
                alphaValue *= 0.6f;
            }

            //change glow depending on alignment

            if (alignmentVal > 0)
            {
                // With a positive balance or a fully overgrown plant, Looping is false, so neither
                // this Update nor Draw touches the haze.
                hazeAnim.Looping = false;
            }
            else if (Overgrown == true)
            {
                hazeAnim.Looping = false;
            }
            else
            {
                // The haze is set up again with 300, 150 and 60 as the sixth Initialize argument
                // below 0, -30 and -60. A jump straight to -70 sets incHaz and incHaz1 on one call
                // and incHaz2 on the next, because the -60 test is an else branch.
                hazeAnim.Looping = true;
                if (alignmentVal < 0 && !incHaz)
                {
                    hazeAnim.Initialize(haze, new Vector2(Position.X-50, Position.Y-50), 100, 100, 2, 300, Color.White*0.7f, 1f, true);
                    incHaz = true;
                }
                if (alignmentVal < -30 && !incHaz1)
                {
                    incHaz1 = true;
                    hazeAnim.Initialize(haze, new Vector2(Position.X - 50, Position.Y - 50), 100, 100, 2, 150, Color.White * 0.7f, 1f, true);                    
                }
                else if (alignmentVal < -60 && !incHaz2)
                {
                    incHaz2 = true;
                    hazeAnim.Initialize(haze, new Vector2(Position.X - 50, Position.Y - 50), 100, 100, 2, 60, Color.White * 0.7f, 1f, true);                    
                }
                // Rising back above -60 or -30 restores the slower setting and clears that flag;
                // incHaz is never cleared.
                if (alignmentVal > -60 && incHaz2)
                {
                    hazeAnim.Initialize(haze, new Vector2(Position.X - 50, Position.Y - 50), 100, 100, 2, 150, Color.White * 0.7f, 1f, true);
                    incHaz2 = false;
                }
                else if (alignmentVal > -30 && incHaz1)
                {
                    incHaz1 = false;
                    hazeAnim.Initialize(haze, new Vector2(Position.X - 50, Position.Y - 50), 100, 100, 2, 300, Color.White * 0.7f, 1f, true);
                }

                // Replaces the offset position given to Initialize above.
                hazeAnim.Position = Position;
                hazeAnim.Update(gameTime);
            }
           
           

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The haze is drawn first so the plant sprite is drawn over it.
            if (hazeAnim.Looping)
            {
                hazeAnim.Draw(spriteBatch);
            }
            currentAnimation.Draw(spriteBatch);
        }

        public void WaterPlant()
        {
            growthLevel += growthSpeed;
            // Each watering also adds 10 overgrowth, so watering alone still pushes toward Bad.
            overgrowthLevel += 10;
            CanWater = false;
        }

        public void TrimPlant()
        {
            overgrowthLevel -= 50;
            CanTrim = false;
        }

        /// <summary>
        /// Gives back the number that AddPlant maps to each type.
        /// </summary>
        public int GetPlantType()
        {
            if (plantType == PlantType.Basic)
                return 0;
            if (plantType == PlantType.Pumpkin)
                return 1;
            return 2;
        }

        public void playAnimation()
        { 
            currentAnimation = new Animation();
            // Uses texture index 4 with looping off; see Picked.
            currentAnimation.Initialize(currentTextures[4], Position, 100, 100, 3, 200, Color.White, 1f, false);
        }

        public void ExplodePump(){ 
            currentAnimation = new Animation();
            currentAnimation.Initialize(currentTextures[4], Position, 100, 100, 3, 200, Color.White, 1f, false); 
        }

        /// <summary>
        /// Growth 120 and overgrowth 30 become 20 and 80. With badLimit now 100, the next Update
        /// still finds the plant Good, since 80 is not above 100.
        /// </summary>
        public void Corrupt()
        {
            overgrowthLevel += 50;
            growthLevel -= 100;
            badLimit = 100;
            alignment = PlantAlignment.Bad;

        }
    }
}
