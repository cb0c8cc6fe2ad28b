using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace CandyGame
{
    /// <summary>
    /// Falls 1 pixel per update and reappears above the screen once it reaches Y 800. Active gates
    /// both drawing and collection.
    /// </summary>
    class Pickup : GameObject
    {
        #region fields
        Texture2D pickupImage;
        Rectangle pickupRectangle;
        Random rand;
        private bool active;
        #endregion

        #region properties
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        public int PickupX
        {
            get { return pickupRectangle.X; }
        }
        public int PickupY
        {
            get { return pickupRectangle.Y; }
        }
        
        #endregion
        #region constructor
        public Pickup(int x, int y, int width, int height, Texture2D texture) : base(x, y, width, height, texture)
        {
            rand = new Random();
            Active = true;
            pickupImage = texture;
            // Always 75x75 here, whatever width and height are given. The given values reach only
            // the base.
            pickupRectangle = new Rectangle(x, y, 75, 75);
        }
        #endregion

        #region methods
        /// <summary>
        /// Checks collision with player - if player collects then the powerup will disappear
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public bool CheckCollision(Player player)
        {
            if(pickupRectangle.Intersects(player.GetPlayerRect()) && active == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// draws pick up if is active
        /// </summary>
        /// <param name="sb"></param>
        public override void Draw(SpriteBatch sb)
        {
            if (active == true)
            {
                sb.Draw(pickupImage, pickupRectangle, Color.White);
            }
        }

        /// <summary>
        /// Appears in different location after it is collected or goes off the screen
        /// </summary>
        public void ScreenWrap()
        {

            pickupRectangle.Y = -300;
            // The upper bound is exclusive, so X ranges from 200 to 799.
            pickupRectangle.X = rand.Next(200, 800);
        }

        /// <summary>
        /// updates position based on scroll speed 
        /// </summary>
        public void Update()
        {
            // Fixed at 1 pixel per update, independent of the level's scroll speed.
            pickupRectangle.Y += 1; //if scroll speed is too slow - need to adjust pickup speed to always line up with object ahead of time

            if (pickupRectangle.Y >= 800)
            {
                ScreenWrap();
            }
        }
        /// <summary>
        /// Resets pickup upon game reset/menu screen
        /// </summary>
        public void ResetPickup()
        {
            ScreenWrap();
            // Overrides both values from ScreenWrap. X stays within 0 to 1124, so the 75-wide box
            // fits in 1200. Y ranges from -3500 to 499.
            pickupRectangle.X = rand.Next(0, 1200 - pickupRectangle.Width);
            pickupRectangle.Y = rand.Next(-3500, 500);
        }
        #endregion
    }
}
