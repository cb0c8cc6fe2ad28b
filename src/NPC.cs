using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace CandyGame
{
    /// <summary>
    /// Falls under gravity and is pushed out of one platform per HandleCollision call. The drawn
    /// spot is npcPosition, while collision reads npcRectangle, which is synced only in Update.
    /// </summary>
    class NPC : GameObject
    {
        #region fields
        Texture2D npcImage;
        Rectangle npcRectangle;
        Vector2 gravity;
        private float scroll;
        Vector2 npcVelocity;
        Vector2 npcPosition; //required separate position vector to store updates with gravity
        #endregion

        #region properties
        public Rectangle NPCRectangle
        {
            get { return npcRectangle; }
        }
        public int NPCRectangleY
        {
            get { return npcRectangle.Y; }
        }
        public int NPCRectangleX
        {
            get { return npcRectangle.X; }
        }
        public Vector2 NPCPosition
        {
            get { return npcPosition; }
            set { npcPosition = value; }
        }
        #endregion

        #region contructors
        public NPC(int x, int y, int width, int height, Texture2D texture, double scrollSpeed, float gravityForce) : base(x, y, width, height, texture)
        {
            npcImage = texture;
            npcRectangle = new Rectangle(x, y, width, height);
            gravity = new Vector2(0, gravityForce);
            scroll = (float)scrollSpeed;
            npcVelocity = Vector2.Zero;
            npcPosition = new Vector2(x, y); //moves with gravity 
        }
        #endregion

        #region update
        public void Update()
        {
            // Gravity runs first so the rectangle reflects this update's fall. Casting to int
            // truncates the fractional part.
            Gravity(); //updates position with gravity

            //movement with platforms
            npcRectangle.X = (int)npcPosition.X;
            npcRectangle.Y = (int)npcPosition.Y;
        }
        #endregion

        #region Collision
        /// <summary>
        /// handles collision with platforms
        /// </summary>
        /// <param name="platforms"></param>
        public void HandleCollision(Platform platforms) //made platforms singular b/c technically we only need to track one to check collision
        {
            Rectangle npcRec = npcRectangle; //sets new pos and velocity change to determine new pos
            if (npcRec.Intersects(platforms.PlatformRect))
            {
                Rectangle intersection = Rectangle.Intersect(npcRec, platforms.PlatformRect); //looks at area of intersection for both rectangle
                // The axis is chosen by the smaller overlap: a narrow overlap means a side hit and
                // a push sideways. An equal width and height counts as a side hit.
                if (intersection.Width <= intersection.Height)
                {
                    if (platforms.PlatformRect.X - npcRec.X >= 0) // player is to the left of platform since its platform X pos - player X pos
                    {
                        npcRec.X -= intersection.Width; //moves player away from top by intersection amount
                        //reduces speed and distance
                    }
                    if (platforms.PlatformRect.X - npcRec.X < 0) // player is to the right of platform
                    {
                        npcRec.X += intersection.Width; //moves player away from top by intersection amount
                    }
                }
                if (intersection.Height < intersection.Width)
                {
                    if (platforms.PlatformRect.Y - npcRec.Y >= 0) // player is on top of platform since its platform X pos - player X pos
                    {
                        // After landing the NPC keeps a small downward velocity, not zero.
                        // Example: scroll 60 gives 1.2 per update.
                        npcVelocity.Y = 0.02f * scroll;
                        npcRec.Y -= intersection.Height; //moves player away from top by intersection amount
                        //reduces speed and distance
                    }
                    if (platforms.PlatformRect.Y - npcRec.Y < 0) // player is hit from bottom of platform
                    {
                        npcVelocity.Y = 0.02f * scroll;
                        // Pushed 2 pixels past the overlap so it clears the platform's underside.
                        npcRec.Y += intersection.Height + 2; //moves player away from top by intersection amount
                    }
                }
            }
            // This is written back even when nothing intersects, which drops the sub-pixel part
            // that Gravity accumulated.
            npcPosition.X = npcRec.X;
            npcPosition.Y = npcRec.Y;
        }
        /// <summary>
        /// check collision if npc comes into contact with player
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public bool CheckCollision(Player player)
        {
            if(player.GetPlayerRect().Intersects(npcRectangle))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region aux methods
        /// <summary>
        /// Gravity
        /// </summary>
        public void Gravity()
        {
            npcVelocity += gravity;
            npcPosition += npcVelocity;
        }
        #endregion

        #region draw
        public void Draw(SpriteBatch sb, SpriteEffects flip)
        {
            // Always draws the top-left 103x101 area of the texture, whatever width and height
            // were passed in.
            sb.Draw(npcImage, npcPosition, new Rectangle(0, 0, 103, 101), Color.White , 0f, Vector2.Zero, 1f, flip, 0f);
        }

        public void Speak(SpriteBatch sb, TextBox text)
        {
            text.Draw(sb);
        }
        #endregion
    }
}
