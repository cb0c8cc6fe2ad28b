/*
 * Checks Pickup falling, wrapping, reset ranges and that only an active pickup is collected.
 */
using Xunit;

namespace CandyGame.Tests
{
    public class PickupTests
    {
        [Fact]
        public void FallsOnePixelAndWrapsAt800()
        {
            Pickup pickup = new Pickup(500, 798, 75, 75, null);

            pickup.Update();
            // One pixel per update; the next update reaches 800 and sends it back to -300 at a
            // random X.
            Assert.Equal(799, pickup.PickupY);
            pickup.Update();
            Assert.Equal(-300, pickup.PickupY);
            Assert.InRange(pickup.PickupX, 200, 799);
        }

        [Fact]
        public void OnlyAnActivePickupIsCollected()
        {
            Pickup pickup = new Pickup(100, 600, 75, 75, null);
            Player player = LevelTests.NewPlayer(100, 600);

            Assert.True(pickup.CheckCollision(player));
            pickup.Active = false;
            Assert.False(pickup.CheckCollision(player));
        }

        [Fact]
        public void ResetPutsItInItsRanges()
        {
            Pickup pickup = new Pickup(500, 900, 75, 75, null);

            pickup.ResetPickup();

            // X ends at 1124 so the 75-pixel pickup stays inside the 1200-pixel window; InRange
            // bounds are inclusive.
            Assert.InRange(pickup.PickupX, 0, 1124);
            Assert.InRange(pickup.PickupY, -3500, 499);
        }
    }
}
