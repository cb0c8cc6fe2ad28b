/*
 * Tests how Level lays out and scrolls its platforms, reading level files from Content/CustomFiles
 * relative to the test's working folder. NewPlayer builds a Player with Game1's values and no
 * textures or sound, and the other test classes share it.
 */
using System.IO;
using System.Linq;

using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace CandyGame.Tests
{
    /// <summary>
    /// Level as Game1 builds it: scroll speed 60, platforms read from Content/CustomFiles.
    /// </summary>
    public class LevelTests
    {
        static readonly Viewport view = new Viewport(0, 0, 1200, 800);

        internal static Player NewPlayer(int x, int y)
        {
            return new Player(x, y, 80, 100, null, null, null, 0.5f, 5, 16, 3, 60, null);
        }

        [Fact]
        public void BuildsStairsThenFilePlatformsThenFinalPlatform()
        {
            string[] lines = File.ReadAllLines("Content/CustomFiles/level1.txt");
            var platforms = new Level(null, null, 60, 1).PlatformList;

            // Three stairs, one platform per file line, then the final platform.
            Assert.Equal(lines.Length + 4, platforms.Count);
            Assert.Equal(new[] { 0, 400, 800 }, platforms.Take(3).Select(p => p.X));
            Assert.All(platforms.Take(3), p => Assert.Equal(750, p.Y));
            for (int i = 0; i < lines.Length; i++)
            {
                // Each line is read as Y|X, so parts[0] is the Y and parts[1] the X.
                string[] parts = lines[i].Split('|');
                Assert.Equal(int.Parse(parts[0]), platforms[i + 3].Y);
                Assert.Equal(int.Parse(parts[1]), platforms[i + 3].X);
            }
            FinalPlatform final = Assert.IsType<FinalPlatform>(platforms[platforms.Count - 1]);
            Assert.Equal(600, final.X);
            // The final platform sits 220 pixels above the last file platform.
            Assert.Equal(platforms[platforms.Count - 2].Y - 220, final.Y);
        }

        [Fact]
        public void PullsFarPlatformsBackAndKeepsThemOnScreen()
        {
            // 700 left of the last stair, then 1050 right of that and past the right edge.
            File.WriteAllText("Content/CustomFiles/level90.txt", "600|100\n450|1150\n");
            // The finally block deletes the temporary level file even when an assertion fails; 90
            // lies outside the 1 to 3 that Game1 loads.
            try
            {
                var platforms = new Level(null, null, 60, 90).PlatformList;

                Assert.Equal(275, platforms[3].X);
                Assert.Equal(800, platforms[4].X);
                // 1200 is the window width Game1 sets, so no platform's right edge may pass it.
                Assert.All(platforms, p => Assert.True(p.X + p.Width <= 1200));
            }
            finally
            {
                File.Delete("Content/CustomFiles/level90.txt");
            }
        }

        [Fact]
        public void UpdateScrollsEveryPlatformDownOnePixel()
        {
            Level level = new Level(null, null, 60, 1);
            float[] before = level.PlatformList.Select(p => p.PlatformPosition.Y).ToArray();

            level.Update(view, NewPlayer(100, 650));

            for (int i = 0; i < before.Length; i++)
            {
                // PlatformPosition is a float, so it is compared to 3 decimal places.
                Assert.Equal(before[i] + 1, level.PlatformList[i].PlatformPosition.Y, 3);
            }
        }

        [Fact]
        public void FinalPlatformStopsScrollingUntilReset()
        {
            Level level = new Level(null, null, 60, 2);
            Platform final = level.PlatformList[level.PlatformList.Count - 1];
            // One scroll step first, so the reset below has a moved position to undo.
            level.Update(view, NewPlayer(100, 650));

            // Placed 100 above the final platform's top, the player's 100-pixel height makes its
            // feet touch it.
            level.IntersectingFinalPlatform(NewPlayer(650, final.PlatformRect.Y - 100));
            float stopped = final.PlatformPosition.Y;
            level.Update(view, NewPlayer(100, 650));
            Assert.Equal(stopped, final.PlatformPosition.Y);

            level.ResetPlatforms();
            Assert.Equal(750, level.PlatformList[0].PlatformPosition.Y);
            // final.Y reads the construction rectangle, so it is the final platform's starting
            // height.
            Assert.Equal(final.Y, level.PlatformList[level.PlatformList.Count - 1].PlatformPosition.Y);
            level.Update(view, NewPlayer(100, 650));
            // Scrolling resumes after the reset.
            Assert.Equal(751, level.PlatformList[0].PlatformPosition.Y, 3);
        }

        [Fact]
        public void ProgressCountsFromTheStairs()
        {
            Level level = new Level(null, null, 60, 3);
            Platform first = level.PlatformList[3];

            Assert.Equal(0, level.PlatformProgress(NewPlayer(100, 650)));
            // A player standing on the first file platform, just past the three stairs, counts as
            // progress 1.
            Assert.Equal(1, level.PlatformProgress(NewPlayer(first.X, first.Y - 100)));
        }
    }
}
