/*
 * A falling pickup: Update moves its own rectangle down by the speed each call, and once Y reaches
 * 800 ScreenWrap puts it back at Y = -1500 and marks it active. CheckCollision tests that
 * rectangle against the player's rectangle. IfColliding respawns the item the same way. Draw and
 * CheckCollision ignore an inactive item.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace CandyGame
{
    class DropItem : GameObject
    {
        Random rand;
        Rectangle itemRect;
        Texture2D itemTexture;
        /// <summary>
        /// Cast to int on each Update, so a speed of 2.7 moves 2 pixels and any speed below 1 never
        /// moves the item.
        /// </summary>
        double itemSpeed;
        bool active;

        public Rectangle ItemRect
        {
            get { return itemRect; }
            set { itemRect = value; }
        }
        public int ItemRectX
        {
            get { return itemRect.X; }
        }
        public int ItemRectY
        {
            get { return itemRect.Y; }
        }
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        public double ItemSpeed
        {
            get { return itemSpeed; }
            set { itemSpeed = value; }
        }

        public DropItem(int x, int y, int width, int height, double itemSpeed, Texture2D texture) : base(x, y, width, height, texture)
        {
            itemRect = new Rectangle(x, y, width, height);
            this.itemSpeed = itemSpeed;
            itemTexture = texture;
            rand = new Random();
            Active = true;
        }

        public bool CheckCollision(Player player)
        {
            if (itemRect.Intersects(player.GetPlayerRect()) && active)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Always returns true. The texture is cleared only while ScreenWrap runs and is restored
        /// before returning, so the item goes back to the top with the same texture.
        /// </summary>
        public bool IfColliding()
        {
            Texture2D temptex = itemTexture;
            itemTexture = null;
            ScreenWrap();
            itemTexture = temptex;

            return true;
        }
        public override void Draw(SpriteBatch sb)
        {
            if (active)
            {
                sb.Draw(itemTexture, itemRect, Color.White);
            }
        }
        public void ScreenWrap()
        {
            // This is far above the screen, so a wrapped item takes a while to fall back into
            // view; at speed 5 that is 300 updates before Y reaches 0.
            itemRect.Y = -1500;

            Active = true;
        }
        public void Update()
        {
            itemRect.Y += (int)itemSpeed;
            if (itemRect.Y >= 800)
            {
                ScreenWrap();
            }
        }
    }
}
