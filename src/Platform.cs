/*
 * Holds one platform's texture and two placements: a rectangle fixed at construction, read and
 * written through PlatformX and PlatformY, and a float position that callers shift each update.
 * Collision checks and the level's drawing read PlatformRect, which combines the moving position
 * with the stored width and height.
 */
using Microsoft.Xna.Framework.Content; //special class
using Microsoft.Xna.Framework.Graphics; //for all graphics
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace CandyGame
{
    class Platform : GameObject
    {
        #region fields
        Texture2D platformImg;
        Rectangle platformRect;
        Vector2 platformPosition; //only position for players and platforms are required - position updates on rectangle
                                  //then copied over to position - helps with velocity handling and collision
        
        #endregion
        
        
        #region properties
        public int PlatformY
        {
            get { return platformRect.Y; }
            set { platformRect.Y = value; }
        }
        public int PlatformX
        {
            get { return platformRect.X; }
            set { platformRect.X = value; }
        }
        public Rectangle PlatformRect
        {
            // A new rectangle is built on every read, so editing the returned value changes
            // nothing here; the position is truncated, e.g. (12.9, 40.2) gives X 12, Y 40.
            get { return new Rectangle((int)platformPosition.X, (int)platformPosition.Y, platformRect.Width, platformRect.Height); }
        }
        public Vector2 PlatformPosition
        {
            get { return platformPosition; }
            set { platformPosition = value; }
        }
        public Texture2D PlatformImage
        {
            get {return platformImg;
            }
        }
        #endregion

        #region constructors 
        public Platform(int x, int y, int width, int height, Texture2D texture) : base(x, y, width, height, texture)
        {
            platformImg = texture;
            platformRect = new Rectangle(x, y, width, height);
            platformPosition = new Vector2(x, y);
        }
        #endregion

        #region draw
        /// <summary>
        /// draws the platform
        /// </summary>
        /// <param name="sb"></param>
        public override void Draw(SpriteBatch sb)
        {
            // Uses platformRect, so shifts made through PlatformPosition do not move what this
            // override draws.
            sb.Draw(platformImg, platformRect, Color.White);
        }
        #endregion


    }
}
