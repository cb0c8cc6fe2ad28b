/*
 * Checks NPC landing and touch detection, using Game1's drop point and third stair.
 */
using Xunit;

namespace CandyGame.Tests
{
    public class NpcTests
    {
        [Fact]
        public void DroppedAboveAPlatformRestsOnIt()
        {
            NPC npc = new NPC(1000, 400, 103, 101, null, 60, 0.5f);
            Platform stair = new Platform(800, 750, 400, 150, null);

            for (int i = 0; i < 120; i++)
            {
                npc.Update();
                npc.HandleCollision(stair);
            }

            // 649 plus the NPC's 101-pixel height puts its feet on the stair top at 750.
            Assert.Equal(649, npc.NPCPosition.Y);
        }

        [Fact]
        public void CollidesWithATouchingPlayerOnly()
        {
            NPC npc = new NPC(1000, 649, 103, 101, null, 60, 0.5f);

            // The player spans 950 to 1030, overlapping the NPC from 1000.
            Assert.True(npc.CheckCollision(LevelTests.NewPlayer(950, 650)));
            Assert.False(npc.CheckCollision(LevelTests.NewPlayer(100, 650)));
        }
    }
}
