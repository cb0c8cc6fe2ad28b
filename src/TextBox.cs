/*
 * Draws a background texture stretched over a rectangle set once in the constructor from its x, y,
 * width and height. Nothing here moves or resizes the rectangle afterwards, and it is exposed
 * read-only, whole or by X and Y.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace CandyGame
{
    class TextBox : GameObject
    {
        #region fields
        Texture2D textBoxBg;
        Rectangle textBoxRect;
        #endregion

        #region properties
        public Rectangle TextBoxRectangle
        {
            get { return textBoxRect; }
        }
        public int TextBoxRectangleX
        {
            get { return textBoxRect.X; }
        }
        public int TextBoxRectangleY
        {
            get { return textBoxRect.Y; }
        }
        #endregion

        #region constructor
        public TextBox(int x, int y, int width, int height, Texture2D texture) : base(x, y, width, height, texture)
        {
            textBoxBg = texture;
            textBoxRect = new Rectangle(x, y, width, height);
        }
        #endregion

        #region draw
        /// <summary>
        /// draws textbox
        /// </summary>
        /// <param name="sb"></param>
        public override void Draw(SpriteBatch sb)
        {
            // The white tint leaves the texture's own colors unchanged.
            sb.Draw(textBoxBg, textBoxRect, Color.White);
        }
        #endregion
        
    }
}
