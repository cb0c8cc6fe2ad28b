/*
 * Checks how Player's platform collision resolves landing, side hits and hits from below.
 */
using System.Collections.Generic;

using Xunit;

namespace CandyGame.Tests
{
    /// <summary>
    /// Player with Game1's values, updated and collided in Game1's order.
    /// </summary>
    public class PlayerTests
    {
        [Fact]
        public void FallsOntoAPlatformAndRestsOnTop()
        {
            Player player = LevelTests.NewPlayer(100, 500);
            List<Platform> platforms = new List<Platform> { new Platform(0, 700, 400, 150, null) };

            for (int i = 0; i < 120; i++)
            {
                player.Update();
                player.HandleCollision(platforms);
            }

            // 600 plus the 100-pixel height is the platform top at 700.
            Assert.Equal(600, player.GetPlayerRect().Y);
        }

        [Fact]
        public void SideHitPushesOutSideways()
        {
            Player player = LevelTests.NewPlayer(100, 600);

            // The player spans 100 to 180, overlapping the platform's left edge at 170 by 10; it
            // is expected at 90.
            player.HandleCollision(new List<Platform> { new Platform(170, 550, 175, 200, null) });

            Assert.Equal(new Microsoft.Xna.Framework.Vector2(90, 600), player.PlayerPosition);
        }

        [Fact]
        public void HitFromBelowPushesDown()
        {
            Player player = LevelTests.NewPlayer(200, 640);

            // Its top at 640 lies inside the platform, which ends at 660; it is expected at 670,
            // moving down.
            player.HandleCollision(new List<Platform> { new Platform(100, 560, 400, 100, null) });

            Assert.Equal(670, player.PlayerPosition.Y);
            Assert.Equal(1f, player.PlayerVelocity.Y);
        }
    }
}
