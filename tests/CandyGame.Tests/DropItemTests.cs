/*
 * Checks that a DropItem falls by whole pixels, wraps above the window as active, and is sent up
 * when it touches the player.
 */
using Xunit;

namespace CandyGame.Tests
{
    public class DropItemTests
    {
        [Fact]
        public void FallsByWholePixelsAndWrapsActive()
        {
            // Speed 2.9 moves 2 pixels per update: 795, 797, 799, then past 800.
            DropItem item = new DropItem(250, 795, 50, 50, 2.9, null);
            item.Active = false;

            item.Update();
            Assert.Equal(797, item.ItemRectY);
            item.Update();
            item.Update();
            Assert.Equal(-1500, item.ItemRectY);
            Assert.True(item.Active);
        }

        [Fact]
        public void TouchedItemIsSentBackUp()
        {
            DropItem item = new DropItem(100, 600, 50, 50, 3, null);
            Player player = LevelTests.NewPlayer(100, 600);

            Assert.True(item.CheckCollision(player));
            item.IfColliding();

            Assert.Equal(-1500, item.ItemRectY);
            // At -1500 it no longer overlaps the player at 600.
            Assert.False(item.CheckCollision(player));
        }
    }
}
