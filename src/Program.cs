/*
 * Entry point: creates the game, runs its loop, then disposes it on exit.
 */
using System;

namespace CandyGame
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
