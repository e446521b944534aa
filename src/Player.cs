using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using WapopolisGames;

namespace GameJam2013
{
    /// <summary>
    /// Our fearless adventurer!
    /// </summary>
    class Player
    {
        /// <summary>
        /// Holds the latest keyboard snapshot. Update refreshes it before every check.
        /// </summary>
        KeyboardState keyboard;

        int moveSpeed;
        public int Score { get; set; }

        Texture2D texture;
        public int health;

        Animation currentAnimation;

        public int width { get; set; }
        public int height { get; set; }
        public Vector2 position;

        /// <summary>
        /// The action codes 4, 8, 12 and 16 are added to dir, so dir+action selects one of twenty
        /// animation slots.
        /// </summary>
        public int dir; //Direction 0 for right, 1 for up, 2 for left, 3 for down
        int action; //Default 0 for movement, 4 throw pump 8 Trim 12 Water

        int leftBound;
        int rightBound;
        int topBound;
        int bottomBound;

        bool idle;
        public bool playingAnimation { get; set; }
        int healthBack;
        public bool dead;
        public bool deadDead { get; set; }
        public bool playEndBoom { get; set; }
        public bool throwPumpkin;
        public bool createPumpkin { get; set; }
        public bool hasPumpkin { get; set; }
        public bool pickPlant { get; set; }
        public bool Watering { get; set; }
        public bool Trimming { get; set; }

        Dictionary<string, Animation> animations;
        /// <summary>
        /// Maps each slot number to an animation name in the order AddAnimation is called.
        /// Animations must be added as walk 0-3, throw 4-7, trim 8-11, water 12-15, then carry
        /// 16-19, each in the order right, up, left, down.
        /// </summary>
        Dictionary<int, string> animationPos;

        //Constructors
        public Player(Texture2D texture)
        {
            this.texture = texture;

            keyboard = Keyboard.GetState();

            position = new Vector2(450, 600);
            moveSpeed = 4;
            width = 80;
            height = 80;
            health = 30;
            topBound = 210;
            bottomBound =  810;
            rightBound = 675;
            leftBound = 75;
            dir = 0;
            action = 0;
            idle = true;
            dead = false;
            deadDead = false;
            playEndBoom = false;
            throwPumpkin = false;
            createPumpkin = false;
            hasPumpkin = false;

            currentAnimation = new Animation();
            currentAnimation.Initialize(texture, Vector2.Zero, width, height, 5, 100, Color.White, 1f, false); 

            animations = new Dictionary<string, Animation>();
            animationPos = new Dictionary<int, string>();
            // "walkForward" is stored by name only and gets no slot number.
            animations.Add("walkForward", currentAnimation);
        }

        public void Update(GameTime gameTime)
        {
            keyboard = Keyboard.GetState();

            if(keyboard.GetPressedKeys().Length != 0)
            {
                // Later checks override earlier ones, so Right beats Left and Down beats Up. The
                // last matching action key wins, and Space counts only while holding a pumpkin.
                idle = true;
                if(keyboard.IsKeyDown(Keys.Up)) 
                { 
                    dir = 1;
                    idle = false;
                }
                if(keyboard.IsKeyDown(Keys.Down))
                { 
                    dir = 3; 
                    idle = false;
                }
                if(keyboard.IsKeyDown(Keys.Left))
                { 
                    dir = 2;
                    idle = false;
                }
                if(keyboard.IsKeyDown(Keys.Right))
                { 
                    dir = 0;
                    idle = false;
                }

                if(keyboard.IsKeyDown(Keys.Z))
                { 
                    action = 12;
                    idle = false;
                }
                if(keyboard.IsKeyDown(Keys.X))
                { 
                    action = 8;
                    idle = false;
                }
                if(keyboard.IsKeyDown(Keys.Space) && hasPumpkin)
                { 
                    action = 4;
                    idle = false;
                }
            }
            else
            {
                idle = true;
            }

            // A held pumpkin turns every non-throw action into carrying, so trimming and watering
            // choose carry animations.
            if(hasPumpkin && action != 4) action = 16;

            if(throwPumpkin) //Determine if pumpkin is thrown (Stops pumpkin from being held)
            {
                // The pumpkin is released only after the throw animation stops, then the player
                // returns to the walk animation for the current facing.
                if(!currentAnimation.Active) //Makes sure the throwing animation is done
                {
                    createPumpkin = true;
                    throwPumpkin = false;
                    hasPumpkin = false;
                    currentAnimation = animations[animationPos[dir]];
                }
            }
            else
            {
                setAnimation();
            }

            // Reset every frame so that an action lasts only while its key is held.
            action = 0;

            currentAnimation.Position = position;
            currentAnimation.Update(gameTime);

            //Manage how the player can trim/water
                if(keyboard.IsKeyDown(Keys.Z))
                { 
                    // Both flags are set again from the keys after setAnimation, so they track the
                    // keys directly and override what setAnimation set.
                    Watering = true;
                }
                else { Watering = false; }
                if(keyboard.IsKeyDown(Keys.X))
                { 
                    Trimming = true;
                }
                else { Trimming = false; }

        }

        public void setAnimation()
        {
            if(!idle) //to move player based on direction
            {
                // Only the codes 0-3 and 16-19 move the player, so the player stands still while
                // throwing, trimming or watering.
                switch(dir + action)
                {
                    //Movement works like so, 0 is walk right, 1 is walk up, 2 is walk left, 3 is walk down
                    //To throw create it based on direction player is currently facing so use dir as the parameter, we need a throw animation in every direction
                    case 0:
                        position.X += (int)moveSpeed;
                        break;
                    case 1:
                        position.Y -= moveSpeed;
                        break;
                    case 2:
                        position.X -= moveSpeed;
                        break;
                    case 3:
                        position.Y += moveSpeed;
                        break;
                    // Carrying a pumpkin has an extra 16 to dir
                    case 16: //Walk right
                        position.X += (int)moveSpeed;
                        break;
                    case 17: //Walk up
                        position.Y -= moveSpeed;
                        break;
                    case 18: //walk left
                        position.X -= moveSpeed;
                        break;
                    case 19: //walk down
                        position.Y += moveSpeed;
                        break;
                }
            }
            else
            {
                // This idle choice is overwritten at the end of the method by the slot for
                // dir+action.
                currentAnimation = animations[animationPos[dir]];
            }

            //These will be the bounds of each level
            if(position.Y > bottomBound) position.Y = bottomBound;
            if(position.Y < topBound) position.Y = topBound;
            if(position.X > rightBound) position.X = rightBound;
            if(position.X < leftBound) position.X = leftBound;

            int newAnim = dir + action;

            if(action == 4) throwPumpkin = true;
            else if(action == 8) { Trimming = true; }//Animation will change not just the player's image
            else if(action == 12) { Watering = true; }

            // Throws KeyNotFoundException if no animation was added for this slot.
            currentAnimation = animations[animationPos[newAnim]];

            currentAnimation.Active = true; //make sure the animation plays
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            currentAnimation.Draw(spriteBatch);
        }

        /// <summary>
        /// Add an animation to the player
        /// </summary>
        /// <param name="name">Name of the new animation</param>
        /// <param name="texture">Animation spritesheet</param>
        /// <param name="frames">Number of frames in the animation</param>
        /// <param name="speed">Speed of the animation</param>
        /// <param name="repeat">Flag to determine if the animation repeats</param>
        public void AddAnimation(string name, Texture2D texture, int frames, int speed, bool repeat)
        {
            Animation test = new Animation();
            test.Initialize(texture, Vector2.Zero, width, height, frames, speed, Color.White, 1f, repeat);
            animations.Add(name, test);
            // The slot number is the count of animations added so far, so the insertion order
            // decides which dir+action value plays this animation.
            animationPos.Add(animationPos.Count, name);
        }

        public void updateHealth(int dmg)
        {
            // Damage is applied only while health is above zero. Death starts on the next hit
            // after health reaches zero or below.
            if(health <= 0)
            {
                currentAnimation = animations["death"];
                dead = true;
            }
            else
            {
               health -= dmg;
               currentAnimation = animations["hurt"];
               currentAnimation.Active = true;
            }
        }

        public void playAnimation(GameTime gameTime) //This will be used to play the hurt and death animation
        {
            if(!currentAnimation.Active)
            {
                playingAnimation = false;
                // Hurt and other animations loop. When death finishes, playEndBoom is raised
                // instead.
                if(currentAnimation != animations["death"]) currentAnimation.Active = true; //Replays the animation unless it is the death animation
                else playEndBoom = true; //Otherwise, play the end animation
            }
            currentAnimation.Position = position;
            currentAnimation.Update(gameTime);
        }

        public void pickFruit()
        {
            currentAnimation = animations["happy"];
            Score += 200;
            // Every fifth fruit restores health. Five fruits make 5*200=1000, which gives 3
            // health, capped at 30.
            healthBack += 200;
            if(healthBack >= 1000)
            {
                this.health = (int)MathHelper.Clamp(health + 3, -10, 30);
                healthBack -= 1000;
            }
        }
    }
}
