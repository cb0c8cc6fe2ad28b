/*
 * A platform subclass that keeps its own texture, rectangle and position vector, all set from the
 * constructor's arguments. Draw uses the rectangle, which the FinalPlatformX and FinalPlatformY
 * setters change. FinalPlatformRect is built from the position vector and the rectangle's size, so
 * moving one does not move the other.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace CandyGame
{
    class FinalPlatform : Platform
    {
        Texture2D finalplatformImg;
        Rectangle finalplatformRect;
        Vector2 finalplatformPosition;

        public int FinalPlatformY
        {
            get { return finalplatformRect.Y; }
            set { finalplatformRect.Y = value; }
        }
        public int FinalPlatformX
        {
            get { return finalplatformRect.X; }
            set { finalplatformRect.X = value; }
        }

        public Rectangle FinalPlatformRect
        {
            // Built at (100, 400) with size 200x20, this still returns Y 400 after FinalPlatformY
            // is set to 350, until FinalPlatformPosition changes too.
            get { return new Rectangle((int)finalplatformPosition.X, (int)finalplatformPosition.Y, finalplatformRect.Width, finalplatformRect.Height); }
        }
        public Vector2 FinalPlatformPosition
        {
            get { return finalplatformPosition; }
            set { finalplatformPosition = value; }
        }
        public Texture2D FinalPlatformImage
        {
            get { return finalplatformImg; }
        }

        public FinalPlatform(int x, int y, int width, int height, Texture2D texture) : base(x, y, width, height, texture)
        {
            finalplatformImg = texture;
            finalplatformRect = new Rectangle(x, y, width, height);
            finalplatformPosition = new Vector2(x, y);
        }

        public override void Draw(SpriteBatch sb)
        {
            sb.Draw(finalplatformImg, finalplatformRect, Color.White);
        }
    }
}
