using System.Collections.Generic;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace CandyGame
{
    /// <summary>
    /// The start of the game: loads the art and the levels, shows the start menu and runs the
    /// chosen level until the player dies or falls below the window. The window title carries
    /// the text, as there is no font without the content pipeline.
    /// </summary>
    public class Game1 : Game
    {
        #region fields
        GraphicsDeviceManager graphics; //sets up the window and graphics device
        SpriteBatch spriteBatch; //draws every texture
        GameState gameState; //menu or playing

        Texture2D background; //level background
        Texture2D platformImg; //every platform
        Texture2D playerImg; //player standing
        List<Texture2D> playerRunningImg; //seven running frames
        Texture2D playerJumpImg; //player jumping
        Texture2D npcImg; //npc
        Texture2D textBoxImg; //npc's text box
        Texture2D pickupImg; //mid-air jump power-up
        Texture2D dropItemImg; //falling items
        Texture2D healthBar; //health bar
        SoundEffect jump; //jump sound

        List<Level> levels; //one level per level file
        Level level; //level being played
        int levelNumber; //number of the level being played
        Player player;
        NPC npc;
        TextBox textBox;
        Pickup pickup;
        List<DropItem> dropItems;
        #endregion

        #region constructors
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // 1200 by 800 matches the 800 fall limit in Update and the 1200-by-800 viewport the
            // tests use.
            graphics.PreferredBackBufferWidth = 1200;
            graphics.PreferredBackBufferHeight = 800;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }
        #endregion

        #region load
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            background = LoadTexture("background");
            platformImg = LoadTexture("platform");
            playerImg = LoadTexture("player");
            playerRunningImg = new List<Texture2D>();
            // Loads playerRun0 to playerRun6; the count must match the frame files on disk.
            for (int i = 0; i < 7; i++)
            {
                playerRunningImg.Add(LoadTexture("playerRun" + i));
            }
            playerJumpImg = LoadTexture("playerJump");
            npcImg = LoadTexture("npc");
            textBoxImg = LoadTexture("textBox");
            pickupImg = LoadTexture("pickup");
            dropItemImg = LoadTexture("dropItem");
            healthBar = LoadTexture("healthBar");
            // The sound is read straight from the wav file, like the textures, without the content
            // pipeline.
            jump = SoundEffect.FromFile(Path.Combine(Content.RootDirectory, "jump.wav"));

            levels = new List<Level>();
            // Levels 1 to 3 are built once here and reused on every start, so a finished run has
            // to reset its level's platforms.
            for (int n = 1; n <= 3; n++)
            {
                levels.Add(new Level(background, platformImg, 60, n));
            }
            textBox = new TextBox(750, 480, 400, 120, textBoxImg);
            // One pickup serves every run; StartLevel moves it and switches it back on.
            pickup = new Pickup(500, -300, 75, 75, pickupImg);
            Window.Title = "Press 1, 2 or 3 to choose a level";
        }

        /// <summary>
        /// loads a PNG from the content folder
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Texture2D LoadTexture(string name)
        {
            return Texture2D.FromFile(GraphicsDevice, Path.Combine(Content.RootDirectory, name + ".png"));
        }
        #endregion

        #region update
        protected override void Update(GameTime gameTime)
        {
            KeyboardState kb = Keyboard.GetState();
            if (kb.IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            // gameState starts as Menu, the enum's first member, until a level is chosen.
            switch (gameState)
            {
                case GameState.Menu:
                    // If several number keys are held, the lowest wins; StartLevel leaves the
                    // menu, so it runs once per choice.
                    if (kb.IsKeyDown(Keys.D1))
                    {
                        StartLevel(1);
                    }
                    else if (kb.IsKeyDown(Keys.D2))
                    {
                        StartLevel(2);
                    }
                    else if (kb.IsKeyDown(Keys.D3))
                    {
                        StartLevel(3);
                    }
                    break;

                case GameState.Game:
                    // Order matters: platforms scroll first, then the player moves and is pushed
                    // out of them, and only then are the final platform and the score checked.
                    level.Update(GraphicsDevice.Viewport, player);
                    player.Update();
                    player.UpdateAnimation();
                    player.HandleCollision(level.PlatformList);
                    level.IntersectingFinalPlatform(player); //reaching the last platform stops the scrolling
                    player.Score = level.PlatformProgress(player);

                    npc.Update();
                    // The npc only ever lands on the third stair, the one it is dropped above.
                    npc.HandleCollision(level.PlatformList[2]);

                    pickup.Update();
                    // CheckCollision is false while the pickup is inactive, so it is collected
                    // once per drop.
                    if (pickup.CheckCollision(player))
                    {
                        player.MidAirJump = true;
                        pickup.Active = false;
                    }
                    foreach (DropItem item in dropItems)
                    {
                        item.Update();
                        if (item.CheckCollision(player))
                        {
                            item.IfColliding(); //sends it back above the screen
                            // The item has already been sent back up, so one touch costs one
                            // health point, not one per frame.
                            player.Health -= 1;
                        }
                    }

                    // 800 is the window height, so the player has fallen out of view.
                    if (player.Health <= 0 || player.PlayerPosition.Y > 800)
                    {
                        // Needed because the same Level object is played again next time.
                        level.ResetPlatforms();
                        gameState = GameState.Menu;
                        Window.Title = "Score: " + player.Score + " - press 1, 2 or 3 to choose a level";
                    }
                    else
                    {
                        Window.Title = "Level " + levelNumber + " - Score: " + player.Score + " - Health: " + player.Health;
                    }
                    break;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// starts level n with a new player, npc and drop items
        /// </summary>
        /// <param name="n"></param>
        private void StartLevel(int n)
        {
            levelNumber = n;
            level = levels[n - 1];
            player = new Player(100, 600, 80, 100, playerImg, playerRunningImg, playerJumpImg, 0.5f, 5, 16, 3, 60, jump);
            npc = new NPC(1000, 400, 103, 101, npcImg, 60, 0.5f); //dropped above the third stair
            dropItems = new List<DropItem>();
            // Staggered heights and speeds keep the three items from arriving together.
            dropItems.Add(new DropItem(250, -200, 50, 50, 2, dropItemImg));
            dropItems.Add(new DropItem(650, -700, 50, 50, 3, dropItemImg));
            dropItems.Add(new DropItem(950, -1200, 50, 50, 4, dropItemImg));
            pickup.ResetPickup();
            pickup.Active = true;
            gameState = GameState.Game;
        }
        #endregion

        #region draw
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (gameState == GameState.Game)
            {
                // Drawn back to front, so the player and health bar stay on top.
                spriteBatch.Begin();
                level.DrawBackground(spriteBatch);
                level.DrawPlatformList(spriteBatch);
                pickup.Draw(spriteBatch);
                foreach (DropItem item in dropItems)
                {
                    item.Draw(spriteBatch);
                }
                //the npc turns to face the player
                npc.Draw(spriteBatch, player.PlayerPosition.X < npc.NPCPosition.X ? SpriteEffects.FlipHorizontally : SpriteEffects.None);
                // The text box only shows while the player touches the npc.
                if (npc.CheckCollision(player))
                {
                    npc.Speak(spriteBatch, textBox);
                }
                player.Draw(spriteBatch);
                // Multiplying before the integer division keeps the width exact, e.g. Health 2 of
                // HealthTrack 3 gives 400 / 3 = 133 pixels.
                spriteBatch.Draw(healthBar, new Rectangle(20, 20, 200 * player.Health / player.HealthTrack, 20), Color.White);
                spriteBatch.End();
            }

            base.Draw(gameTime);
        }
        #endregion

        #region somewhat used
        /// <summary>
        /// start menu or a level being played
        /// </summary>
        public enum GameState
        {
            Menu,
            Game
        }
        #endregion
    }
}
