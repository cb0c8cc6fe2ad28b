using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace CandyGame
{
    /// <summary>
    /// Holds every platform and scrolls them each update. The background scrolls at one third of
    /// the platform speed. The list is always the three starting stairs, then the platforms from
    /// the level file, then the final platform last.
    /// </summary>
    class Level
    {
        #region fields
        //logic
        private List<Platform> platformList; //creates a list of platforms that will compose the entire level
        private Texture2D platformIMG; //stores image of platform
        private Texture2D background; //stores image of environment
        
        private Rectangle bgRectangle; //stores rectangle of the original size of the background

        Color color;  //adjust the color of the background
        private float zoom; //adjusting view of the level
        Vector2 speed; //determines the speed of the background's movement
        Vector2 offSet; //determines the offset of the background's movement
        Viewport viewport; //determines the curerent viewed world 
        Vector2 platformSpeed; //determines speed of platforms
        Vector2 platformOffSet; //determines offset of the platforms
        float scrollSpeed; //adjusts speeds of platforms and background based on the player's speed
        int currentLevel; //current level of game chosen from start menu
        int currentPlatform; // determines the player's progress through the area
        #endregion

        #region properties
        public Rectangle BGRectangle
        {
            get { return bgRectangle; }
            set { bgRectangle = value; }
        }
        public Rectangle Rectangle
        {
            get 
            {
                // This is the source area of the background, sized so that it fills the viewport
                // once drawn at zoom. Example: an 800x480 viewport at zoom 1.65 gives 484x290
                // source pixels. The source starts 3500 pixels down the image, and offSet.Y only
                // decreases while scrolling, so the view climbs the image.
                return new Rectangle((int)offSet.X+ 20, (int)offSet.Y+3500, (int)((viewport.Width / zoom)), (int)((viewport.Height / zoom)));
             }
        }
        public List<Platform> PlatformList
        {
            get { return platformList; }
            set { platformList = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        #endregion

        #region constructors
        public Level(Texture2D bgImage, Texture2D platformimg, float scrollSpeed, int currentLevel)
        {
            platformList = new List<Platform>();

            background = bgImage;

            bgRectangle = new Rectangle();
            bgRectangle.Width = 1200;
            bgRectangle.Height = 4000;

            platformIMG = platformimg;
            // Stored negated because Update subtracts the offset from platform positions. Example:
            // scrollSpeed 60 gives platformSpeed (0, -60), so each platform's Y grows by 1 per
            // update and it moves down the screen.
            this.scrollSpeed = -scrollSpeed;
            currentPlatform = 0;
            offSet = Vector2.Zero;
            platformOffSet = Vector2.Zero;
            platformSpeed = new Vector2(0, this.scrollSpeed);
            // The background moves at a third of the platform speed, so it lags behind the
            // platforms.
            speed = new Vector2(0, (this.scrollSpeed) / 3);
            zoom = 1.65f;
            this.currentLevel = currentLevel;
            //create preset starting platforms - stairs to get up to platforms
            platformList.Add(new Platform(0, 750, 400, 150, platformIMG));
            // The three stairs cover X 0 to 1200 at Y 750. PlatformProgress subtracts 2 from the
            // index on the assumption that these fill indices 0 to 2.
            platformList.Add(new Platform(400, 750, 400, 150, platformIMG));
            platformList.Add(new Platform(800, 750, 400, 150, platformIMG));

            // This must run after the stairs are added. CorrectPositions compares each platform
            // with the one before it, and the final platform is placed relative to the last entry.
            GeneratePlatforms(); //generates the rest of platforms
        }
        #endregion

        #region update

        public void Update(Viewport viewport, Player player)
        {
            // This is a fixed step rather than measured frame time, so movement per update is
            // speed / 60 whatever the real frame rate is.
            float elapsed = (1.0f / 60.0f); //delta T - time per update cycle

            this.viewport = viewport;

            Vector2 playerVector = speed * elapsed; //calculates how much player should move
            Vector2 playerPlatformVector = platformSpeed * elapsed; //calculates how far platform should move
            offSet += playerVector; //how much player moves
            // This is assigned, not accumulated: it is only this update's step. offSet, by
            // contrast, keeps the running total.
            platformOffSet = playerPlatformVector; //how much platform moves ^

            foreach (Platform platform in platformList) //changes the position of all platforms
            {
                // Platform.PlatformRect is built from PlatformPosition, so collisions and drawing
                // both see the scrolled spot.
                platform.PlatformPosition -= platformOffSet;
            }
        }
        #endregion

        #region draw
        /// <summary>
        /// draws background
        /// </summary>
        /// <param name="sb"></param>
        public void DrawBackground(SpriteBatch sb)
        {
            sb.Draw(background, new Vector2(viewport.X, viewport.Y), Rectangle,
                Color.White, 0f, new Vector2(0, 0), zoom, SpriteEffects.None, 1f);
        }
        /// <summary>
        /// Draws all platforms
        /// </summary>
        /// <param name="sb"></param>
        public void DrawPlatformList(SpriteBatch sb)
        {
            for (int i = 0; i < platformList.Count; i++)
            {
                // Uses PlatformRect, which follows the scrolled position, not Platform.Draw, which
                // uses the construction-time rectangle.
                sb.Draw(platformList[i].PlatformImage, platformList[i].PlatformRect, Color.White);
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// resets the platforms when game is ended/reset
        /// </summary>
        public void ResetPlatforms()
        {
            // Rebuilds the list in the same order as the constructor, so the stairs again sit at
            // indices 0 to 2.
            platformList.Clear(); //removes all platforms
            platformList.Add(new Platform(0, 750, 400, 150, platformIMG));//creates new starting platform
            platformList.Add(new Platform(400, 750, 400, 150, platformIMG));
            platformList.Add(new Platform(800, 750, 400, 150, platformIMG));
            GeneratePlatforms();

            offSet = Vector2.Zero;
            platformOffSet = Vector2.Zero;
            // scrollSpeed is already negated, so it is not negated again here.
            platformSpeed = new Vector2(0, scrollSpeed); //resets speed
            speed = new Vector2(0, scrollSpeed / 3);
            zoom = 1.65f; //resets zoom
        }
        /// <summary>
        /// Generates more platforms based on text file read
        /// </summary>
        private void GeneratePlatforms()
        {
            StreamReader reader; //reads files
            // Relative to the working directory. Each line is "Y|X", so index 0 is Y and index 1
            // is X. A line without '|' throws IndexOutOfRangeException, and a non-integer field
            // throws FormatException.
            string path = String.Format("Content/CustomFiles/level{0}.txt", currentLevel); //finds text file then reads the data

            string[] txtLines = new string[2]; //split the data 

            reader = new StreamReader(path); //opens file
            
            // On an empty file ReadLine returns null and no level platforms are added. The final
            // platform then sits 220 above the last stair, at Y 530.
            string line = reader.ReadLine(); // will always be text 

            while (line != null) //adds pattern of generated platforms
            {

                txtLines = line.Split('|');
                platformList.Add(new Platform(int.Parse(txtLines[1]), int.Parse(txtLines[0]), 175, 50, platformIMG));
                line = reader.ReadLine(); 
            }
            //finds appropriate PLATFORMGAP size that generates easiest gameplay per file
            int tempNum = 1500;
            // Runs with thresholds 1200, 900 and 600, because tempNum is reduced before each call.
            // Each pass moves a platform by only one width, so later passes with smaller gaps keep
            // closing it.
            for (int i = 0; i < 3; i++)
            {
                CorrectPositions(tempNum -= 300);
            }

            //generate the final platform
            platformList.Add(new FinalPlatform(600, platformList[platformList.Count - 1].Y - 220, 300, 125, platformIMG));

            reader.Close();
        }

        /// <summary>
        /// Adjusts platforms to correct position
        /// </summary>
        /// <param name="num"></param>
        private void CorrectPositions(int num) //num is the distance between current platform and platform to the left
        {
            // Starts at 1 so that every platform has a predecessor. Changes made in this pass are
            // seen by the next comparison. Example: predecessor X 100, current X 1000, num 600:
            // the gap of 900 moves it to X 825.
            for (int i = 1; i < platformList.Count; i++)
            {
                if (platformList[i].X - platformList[i - 1].X >= num) //if this statement is true - move the currentplat to left
                {
                    //move current platform to left by its width
                    platformList[i] = new Platform(platformList[i].X - platformList[i].Width, platformList[i].Y, 175, 50, platformIMG); //changing the value of a property in class needs additiona new statement b/c
                                                                                                                                        //changing the value requires recreating the entire object with new values
                }
                else if (platformList[i].X - platformList[i - 1].X <= -num)//else if this statement is true - move the currentplat to right
                {
                    platformList[i] = new Platform(platformList[i].X + platformList[i].Width, platformList[i].Y, 175, 50, platformIMG);
                }
                //makes sure that the platform doesnt' go off to the right side of screen
                if (platformList[i].X + platformList[i].Width > 1200)
                {
                    // The edge test uses '>', so the third stair, ending exactly at 1200, is never
                    // moved or resized. The shift is one width, once per pass.
                    platformList[i] = new Platform(platformList[i].X - platformList[i].Width, platformList[i].Y, 175, 50, platformIMG);
                }
            }
        }

        /// <summary>
        /// adjusts properties once player intersects with final platform
        /// </summary>
        /// <param name="player"></param>
        public void IntersectingFinalPlatform(Player player)
        {
            Rectangle playerRec = player.GetPlayerRect();

            // Checks only the last list entry. Once the player's top is at or above it and inside
            // its X span, both speeds become zero and Update stops scrolling until ResetPlatforms
            // restores them.
            if (platformList[platformList.Count - 1].PlatformRect.Y >= playerRec.Y && playerRec.X >= platformList[platformList.Count - 1].X && playerRec.X <= platformList[platformList.Count - 1].X + platformList[platformList.Count - 1].Width)
            {
                speed = new Vector2(0, 0);
                platformSpeed = new Vector2(0, 0);
            }
        }

        /// <summary>
        /// Determines platform that player is on
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public int PlatformProgress(Player player)
        {
            Rectangle playerRec = player.GetPlayerRect();

            for (int i = 0; i < platformList.Count; i++) //finds platform that player is currently on
            {
                // The loop does not break, so the highest matching index wins. If nothing matches,
                // the previous currentPlatform is returned.
                if (platformList[i].PlatformRect.Y >= playerRec.Y && platformList[i].PlatformRect.Y <= playerRec.Y + 200) //finds if platform is between player's feet and player's chest
                { 
                    // For example, standing on the third stair (index 2) reports 0.
                    currentPlatform = i - 2; //offsets value b/c player should start with 0, not 2
                }
            }
            return currentPlatform;
        }
        #endregion
    }
}
