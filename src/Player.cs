using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace CandyGame
{
    /// <summary>
    /// A state machine driven by A, D and W. Gravity is applied every update, and HandleCollision
    /// sets grounded when the player lands on a platform.
    /// </summary>
    class Player : GameObject
    {
        #region fields
        Texture2D playerStandingImg; //YIP image when standing
        int score; //score
        int health; //hitpoints
        int healthTrack; // for health bar

        public PlayerState playerState;

        public Rectangle playerRec;

        Vector2 playerVelocity;
        Vector2 jumpVelocity;
        KeyboardState prevKB;
        Vector2 gravity;

        Vector2 playerPosition; //required separate position vector to store updates with gravity
        private float scrollSpeed;
        int playerCurrentFrame; //frame 
        double fps;
        double secondsPerFrame;
        double timeCounter; //track how many frames have elapsed since beginning - timecounter gets reset every time
        List<Texture2D> playerRunningImg; //list to store playerRunningTextures
        Texture2D playerJumpImg;
        float playerSpeed;
        Color color;
        bool grounded;
        bool midAirJump; //midAirJump is a powerup that makes you jump mid-air
        SoundEffect jump; //store sound effect
        #endregion

        #region properties
        public int Health
        {
            get { return health; }
            set { health = value; }
        }
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        public int HealthTrack
        {
            get { return healthTrack; }
            set { healthTrack = value; }
        }
        public int Score
        {
            get { return score; }
            set { score = value; }
        }
        public Vector2 PlayerPosition
        {
            get { return playerPosition; }
            set { playerPosition = value; }
        }
        public float PlayerPositionX
        {
            get { return playerPosition.X; }
            set { playerPosition.X = value; }
        }
        public Vector2 PlayerVelocity
        {
            get { return playerVelocity; }
        }
        public bool MidAirJump
        {
            get { return midAirJump; }
            set { midAirJump = value; }
        }
        #endregion

        #region constructors
        public Player(int x, int y, int width, int height, Texture2D texture, List<Texture2D> runningTextures, Texture2D jumpTexture, float gravityForce, float playerSpeed, float playerJumpForce, int hitpoints, double scrollSpeed, SoundEffect jump) : base(x, y, width, height, texture)
        {
            score = 0;
            playerState = PlayerState.FacingRight;
            playerStandingImg = texture;
            playerRec = new Rectangle(x, y, width, height);
            playerVelocity = Vector2.Zero;
            playerPosition = new Vector2(x, y);//moves w gravity
            // Negated because screen Y grows downward. A jump replaces the vertical velocity with
            // this value rather than adding to it.
            jumpVelocity = new Vector2(0, -playerJumpForce);
            gravity = new Vector2(0, gravityForce);
            this.playerSpeed = playerSpeed;
            color = Color.White;
            this.scrollSpeed = (float)scrollSpeed;

            fps = 15; //for animation
            // At 15 frames per second each frame lasts 1/15 s, which is about 4 updates at the
            // fixed 1/60 step.
            secondsPerFrame = 1.0 / fps;
            timeCounter = 0;
            playerCurrentFrame = 0;
            playerRunningImg = runningTextures;
            health = hitpoints;
            healthTrack = hitpoints;
            this.jump = jump;
            playerJumpImg = jumpTexture;
            midAirJump = false; //set to false unless picked up
        }
        #endregion

        #region update
        public void Update()
        {
            // Turning takes an update of its own. From FacingRight, holding A gives FacingLeft,
            // then MovingLeft, and only on the third update does the player move.
            switch (playerState)
            {
                //cases for player: allows player's picture to chnage based on direction
                case PlayerState.FacingRight: //FACING IN ANY RIGHT DIRECTION
                    if (Keyboard.GetState().IsKeyDown(Keys.A)) //if A key is pressed --> player doesn't move yet only turns until key is pressed again
                    {
                        // A jump needs W newly pressed this update. Holding W does not repeat the
                        // jump.
                        if (SingleKeyPress(Keys.W)) //Jumping with different states
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingLeft;
                            jump.Play();
                        }
                        else
                        {
                            playerState = PlayerState.FacingLeft;
                        }

                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.D))
                    {
                        if (SingleKeyPress(Keys.W)) //Jumping with different states
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingRight;
                            jump.Play();
                        }
                        else
                        {
                            playerState = PlayerState.MovingRight;
                        }
                    } 
                    else if(grounded == false) //if still in air
                    {
                        playerState = PlayerState.JumpingRight;
                    }
                    else if (SingleKeyPress(Keys.W)) //Jumping with different states
                    {
                        playerVelocity.Y = jumpVelocity.Y;
                        grounded = false;
                        playerState = PlayerState.JumpingRight;
                        jump.Play();
                    }

                    break;

                case PlayerState.FacingLeft:
                    if (Keyboard.GetState().IsKeyDown(Keys.D))
                    {
                        if (SingleKeyPress(Keys.W)) //Jumping with different states
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingRight;
                            jump.Play();
                        }
                        else
                        {
                            playerState = PlayerState.FacingRight;
                        }
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.A))
                    {
                        if (SingleKeyPress(Keys.W)) //Jumping with different states
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingLeft;
                            jump.Play();
                        }
                        else
                        {
                            playerState = PlayerState.MovingLeft;
                        }
                    } 
                    else if(grounded == false)//if still in air
                    {
                        playerState = PlayerState.JumpingLeft;
                    }
                    else if (SingleKeyPress(Keys.W)) //Jumping with different states
                    {
                        playerVelocity.Y = jumpVelocity.Y;
                        grounded = false;
                        playerState = PlayerState.JumpingLeft;
                        jump.Play();
                    }
                    break;

                case PlayerState.MovingRight:
                    if (Keyboard.GetState().IsKeyDown(Keys.D))
                    {
                        // Moves playerSpeed pixels for each update the key is held.
                        playerPosition.X += playerSpeed;
                        if (SingleKeyPress(Keys.W))
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingRight;
                            jump.Play();
                        }
                        else if(grounded == false)
                        {
                            playerState = PlayerState.JumpingRight;
                        }
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.A))
                    {
                        if (SingleKeyPress(Keys.W)) //Jumping with different states
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingLeft;
                            jump.Play();
                        }
                        else
                        {
                            playerState = PlayerState.MovingLeft;
                        }
                    }
                    else
                    {
                        playerState = PlayerState.FacingRight;
                    }
                    break;
                case PlayerState.MovingLeft:
                    if (Keyboard.GetState().IsKeyDown(Keys.A))
                    {
                        playerPosition.X -= playerSpeed;
                        if (SingleKeyPress(Keys.W))
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingLeft;
                            jump.Play();
                        }
                        else if(grounded == false)
                        {
                            playerState = PlayerState.JumpingLeft;
                        }
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.D))
                    {
                        if (SingleKeyPress(Keys.W)) //Jumping with different states
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                            grounded = false;
                            playerState = PlayerState.JumpingRight;
                            jump.Play();
                        }
                        else
                        {
                            playerState = PlayerState.MovingRight;
                        }
                    }
                    else
                    {
                        playerState = PlayerState.FacingLeft;
                    }
                    break;
                // While airborne, the held direction moves the player. The opposite key only flips
                // the state for that update. A second jump needs midAirJump and a fresh W press.
                case PlayerState.JumpingRight://boolean to determine grounding
                    if (Keyboard.GetState().IsKeyDown(Keys.D) && grounded == false)
                    {
                        playerPosition.X += playerSpeed;
                        //if midAirJump is in effect
                        if (SingleKeyPress(Keys.W) && midAirJump == true)
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                        }
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.A) && grounded == false)
                    {
                        playerState = PlayerState.JumpingLeft;
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.D) && grounded == true)
                    {
                        playerState = PlayerState.MovingRight;
                        // MasterVolume is global and applies to every SoundEffect, not only the
                        // jump sound.
                        SoundEffect.MasterVolume = 0.05f;
                    }
                    else if (SingleKeyPress(Keys.W) && midAirJump == true)
                    {
                        playerVelocity.Y = jumpVelocity.Y;
                    }
                    else if (grounded == true)
                    {
                        playerState = PlayerState.FacingRight;
                        SoundEffect.MasterVolume = 0.05f;
                    }
                    break;

                case PlayerState.JumpingLeft:
                    if (Keyboard.GetState().IsKeyDown(Keys.A) && grounded == false)
                    {
                        playerPosition.X -= playerSpeed;
                        //if midAirJump is in effect
                        if (SingleKeyPress(Keys.W) && midAirJump == true)
                        {
                            playerVelocity.Y = jumpVelocity.Y;
                        }
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.D) && grounded == false)
                    {
                        playerState = PlayerState.JumpingRight;
                    }
                    else if (Keyboard.GetState().IsKeyDown(Keys.A) && grounded == true)
                    {
                        playerState = PlayerState.MovingLeft;
                        SoundEffect.MasterVolume = 0.05f;
                    }
                    else if (SingleKeyPress(Keys.W) && midAirJump == true)
                    {
                        playerVelocity.Y = jumpVelocity.Y;
                    }
                    else if (grounded == true)
                    {
                        playerState = PlayerState.FacingLeft;
                        SoundEffect.MasterVolume = 0.05f;
                    }
                    break;

            }
            // Runs after the state logic, so a jump velocity set in this update already moves the
            // player in this update.
            Gravity(); // updates position with gravity

            //might cause the player to unground us early
            //shouldn't be allowed to use this condition since it is able to "unground" us early ^ but also allows us to jump without canceling out gravity
            if (playerVelocity.Y >= 5)
            {
                grounded = false; 
            }

            // This must stay last, so that SingleKeyPress in the next Update compares against this
            // update's keys.
            prevKB = Keyboard.GetState(); //update previous keyboard state at end of method - switch statement updates the positions
        }
        #endregion

        #region draw
        public override void Draw(SpriteBatch sb)
        {
            switch (playerState)
            {
                //draws appropriate sprite based on player's position facing:
                case PlayerState.FacingRight:
                    DrawPlayerStanding(SpriteEffects.None, sb);
                    break;
                case PlayerState.FacingLeft:
                    DrawPlayerStanding(SpriteEffects.FlipHorizontally, sb);
                    break;
                case PlayerState.MovingRight:
                    DrawPlayerWalking(SpriteEffects.None, sb);
                    break;
                case PlayerState.MovingLeft:
                    DrawPlayerWalking(SpriteEffects.FlipHorizontally, sb);
                    break;
                case PlayerState.JumpingRight:
                    DrawPlayerJumping(SpriteEffects.None, sb);
                    break;
                case PlayerState.JumpingLeft:
                    DrawPlayerJumping(SpriteEffects.FlipHorizontally, sb);
                    break;
            }
        }
        private void DrawPlayerWalking(SpriteEffects flip, SpriteBatch sb)
        {
            // The frame index runs from 0 to 6, so the running list needs at least seven textures.
            sb.Draw(playerRunningImg[playerCurrentFrame], playerPosition, new Rectangle(0, 0, playerRunningImg[playerCurrentFrame].Width, playerRunningImg[playerCurrentFrame].Height), color, 0, Vector2.Zero, 1, flip, 0); //flip animation depends on direction facing
        }
        private void DrawPlayerStanding(SpriteEffects flip, SpriteBatch sb)
        {
            sb.Draw(playerStandingImg, playerPosition, new Rectangle(0, 0, playerStandingImg.Width, playerStandingImg.Height), color, 0, Vector2.Zero, 1, flip, 0); //flip animation depends on direction facing
        }
        private void DrawPlayerJumping(SpriteEffects flip, SpriteBatch sb)
        {
            sb.Draw(playerJumpImg, playerPosition, new Rectangle(0, 0, playerJumpImg.Width, playerJumpImg.Height), color, 0, Vector2.Zero, 1, flip, 0); //flip animation depends on direction facing
        }
        #endregion

        #region auxMethods
        private void Gravity() //adjust vector with each update - positions based on previous updated positions with current value
        {
            playerVelocity.Y += gravity.Y;
            playerPosition += playerVelocity;
        }

        #endregion

        #region Collision
        /// <summary>
        /// Collision Detection - player collides with platform -->  bc hit bottom of platform, top of platforms negate gravity, 
        /// </summary>
        /// <param name="platforms"></param>
        public void HandleCollision(List<Platform> platforms)
        {
            // This local hides the public field of the same name. Pushes accumulate across
            // platforms because each one starts from the already adjusted rectangle.
            Rectangle playerRec = GetPlayerRect();
            foreach (Platform platform in platforms) //platform --> seperate rectangle object saved in player class
            {
                if (playerRec.Intersects(platform.PlatformRect)) //only works if we have new Rectangle - the intersect happens when there's overlap between the 2 shapes -->
                    //idea here is having player square hit platform at any angle, declaring that intersection rectangle uses the smaller overlap 
                {
                    Rectangle intersection = Rectangle.Intersect(playerRec, platform.PlatformRect); //looks at area of intersection for both rectangle
                    if (intersection.Width <= intersection.Height) //left/right collision
                    {
                        if (platform.PlatformRect.X - playerRec.X >= 0) // player is to the left of platform since its platform X pos - player X pos
                        {
                            playerRec.X -= intersection.Width; //moves player away from top by intersection amount
                            //reduces speed and distance
                        }
                        if (platform.PlatformRect.X - playerRec.X < 0) // player is to the right of platform
                        {
                            playerRec.X += intersection.Width; //moves player away from top by intersection amount
                        }
                    }
                    if (intersection.Height < intersection.Width)
                    {
                        if (platform.PlatformRect.Y - playerRec.Y >= 0) // player is on top of platform since its platform Y pos - player X pos
                        {
                            // Example: scrollSpeed 60 leaves 1.2 pixels of downward drift per
                            // update while standing.
                            playerVelocity.Y = 0.02f * scrollSpeed;
                            playerRec.Y -= intersection.Height; //moves player away from top by intersection amount
                            grounded = true;
                        }
                        if (platform.PlatformRect.Y - playerRec.Y < 0) // player is sliding down platform
                        {
                            playerVelocity.Y = 1f;
                            // Pushed 10 pixels past the overlap and given a downward velocity of
                            // 1, so the player drops away from the underside.
                            playerRec.Y += intersection.Height + 10; //moves player away from top by intersection amount

                        }
                    }

                }
                // Written on every loop pass, even without a hit, which truncates the position to
                // whole pixels.
                playerPosition.X = playerRec.X; //update player position for player 
                playerPosition.Y = playerRec.Y; //update player position for player 

            }
        }
        public bool CheckCollision(GameObject go)
        {
            
            return true;
        }
        #endregion

        //auxiliary methods
        /// <summary>
        /// checks if keys are down for 1 frame history
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool SingleKeyPress(Keys key)
        {
            // True only on the first update a key is down.
            if (Keyboard.GetState().IsKeyDown(key) && prevKB.IsKeyUp(key)) //checks if key is pressed for 1 frame history
            {
                return true;
            }
            return false;
        }
        public void UpdateAnimation()
        {
            // Assumes one call per fixed update. Subtracting secondsPerFrame instead of zeroing
            // the counter keeps the leftover time, so frames advance about every 4 calls.
            timeCounter += (1.0 / 60.0); //0.0166...
            if (timeCounter >= secondsPerFrame) //so the animation doesn't occur too fast - & anything hiding this information in a class is called abstraction
            {
                playerCurrentFrame++; //advance to next frame
                // Wrapping at 7 means only frames 0 to 6 are ever shown.
                if (playerCurrentFrame >= 7) //manually set current frame to 1st frame by 8th frame
                {
                    playerCurrentFrame = 0; //goes back at frame 0 after getting to frame 7(8th frame)
                }
                timeCounter -= secondsPerFrame; //reset clock
                }
            
        }
        public Rectangle GetPlayerRect() //used to make animation
        {
            // Combines the current position, truncated, with the size stored at construction.
            return new Rectangle((int)playerPosition.X, (int)playerPosition.Y, playerRec.Width, playerRec.Height);
        }
        
        
        #region somewhat used
        /// <summary>
        /// This enum is nested, so other classes refer to it as Player.PlayerState.
        /// </summary>
        public enum PlayerState
        {
            FacingLeft,
            FacingRight, //player will change position and image visually with every key press
            MovingLeft,
            MovingRight,
            JumpingRight,
            JumpingLeft
        }
        #endregion
    }
}
