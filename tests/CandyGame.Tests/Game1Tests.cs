using Xunit;

namespace CandyGame.Tests
{
    /// <summary>
    /// Needs a display: run under xvfb-run, with ALSOFT_DRIVERS=null where there is no sound card.
    /// </summary>
    public class Game1Tests
    {
        [Fact]
        public void LoadsEverythingAndDrawsTheMenu()
        {
            using (Game1 game = new Game1())
            {
                game.RunOneFrame();

                Assert.Equal("Press 1, 2 or 3 to choose a level", game.Window.Title);
            }
        }
    }
}
