using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CandyGame
{
    /// <summary>
    /// Base class of every drawn object. Keeps the texture and the rectangle it was built with;
    /// X, Y and Width read that rectangle, so they stay at the construction values.
    /// </summary>
    class GameObject
    {
        #region fields
        Texture2D texture; //image drawn for the object
        Rectangle rectangle; //position and size given at construction
        #endregion

        #region properties
        public int X
        {
            get { return rectangle.X; }
        }
        public int Y
        {
            get { return rectangle.Y; }
        }
        public int Width
        {
            get { return rectangle.Width; }
        }
        #endregion

        #region constructors
        public GameObject(int x, int y, int width, int height, Texture2D texture)
        {
            this.texture = texture;
            rectangle = new Rectangle(x, y, width, height);
        }
        #endregion

        #region draw
        /// <summary>
        /// draws the texture over the construction rectangle
        /// </summary>
        /// <param name="sb"></param>
        public virtual void Draw(SpriteBatch sb)
        {
            sb.Draw(texture, rectangle, Color.White);
        }
        #endregion
    }
}
