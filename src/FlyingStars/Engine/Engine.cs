/*
 * Drives the game as one drawable component. The constructor writes a default high-score file to
 * isolated storage when it is absent and builds the object and scene managers. Run creates the HUD
 * and player, loads the main menu and switches the component on. Each frame, Update polls touch
 * and the Back button through the Input event, then updates either the menu or, in any other
 * state, the scene, HUD, player and objects in that order. Draw wraps all drawing in one shared
 * SpriteBatch Begin/End pair, and gameState is the switch that SceneManager flips between menu and
 * play.
 */
using System.IO.IsolatedStorage;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace EvsaTo
{    
    public class Engine : Microsoft.Xna.Framework.DrawableGameComponent
    {
        Game game;
        /// <summary>
        /// Signature of the per-frame input handler; Run attaches Engine_Input to the Input event,
        /// and Update raises it with the two managers.
        /// </summary>
        private delegate void EventInput(SceneManager sceneManager, ObjectManager objectManager);
        private event EventInput Input;

        public GameState gameState;

        SceneManager sceneManager;
        ObjectManager objectManager;

        SpriteBatch spriteBatch;

        public Engine(Game game)
            : base(game)
        {
            // Starts switched off, so the game loop runs neither Update nor Draw until Run calls
            // Show, and by then the Input event has a handler.
            Visible = false;
            Enabled = false;
            gameState = GameState.None;

            this.game = game;
            IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForApplication();
            // The default score file is written both when the directory is missing and when it
            // exists without the file, so an existing score file is left untouched.
            if (isoFile.DirectoryExists("FlyingStars"))
            {
                if (!isoFile.FileExists("FlyingStars/score.txt"))
                {
                    CreateOwnFiles();
                }
            }
            else
            {
                CreateOwnFiles();
            }
            // ObjectManager is created first because SceneManager keeps a reference to it.
            objectManager = new ObjectManager(this.game);
            sceneManager = new SceneManager(this.game, objectManager, this);
        }
        /// <summary>
        /// Creates the directory and writes eight default lines, each a name and a score joined by
        /// a dot, highest score first; FileMode.Create truncates any file already there.
        /// </summary>
        public void CreateOwnFiles()
        {
            IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForApplication();
            isoFile.CreateDirectory("FlyingStars");
            // Write the data
            using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream("FlyingStars/score.txt", FileMode.Create, FileAccess.Write, FileShare.None, isoFile))
            {
                using (StreamWriter writer = new StreamWriter(isoStream))
                {
                    writer.WriteLine("Jacek.6700");
                    writer.WriteLine("Smith.5400");
                    writer.WriteLine("Ala.4300");
                    writer.WriteLine("Dimitri.4200");
                    writer.WriteLine("James.3150");
                    writer.WriteLine("Placek.2100");
                    writer.WriteLine("Pascal.1700");
                    writer.WriteLine("Nero.1100");
                }
            }
        }
        /// <summary>
        /// Meant to run once after construction: the HUD and player are built here once the
        /// managers exist, and the Input handler is attached before Show enables Update, which
        /// raises the event without a null check.
        /// </summary>
        public void Run()
        {
            gameState = GameState.MainMenu;
            objectManager.playerHud = new PlayerHud(Game, this, sceneManager);
            objectManager.gamePlayer = new GamePlayer1(Game, objectManager, sceneManager);

            sceneManager.LoadMain();
            
            Input += new EventInput(Engine_Input);
            // Takes the SpriteBatch from the game services; Draw uses it, so it must be registered
            // before Run.
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));

            Show();
        }
        public void Show()
        {
            Visible = true;
            this.Enabled = true;
        }
        public override void Update(GameTime gameTime)
        {
            Input(sceneManager, objectManager);

            // The two checks are separate, so if the menu update changes gameState, the game
            // objects are also updated in the same frame.
            if (gameState == GameState.MainMenu)
            {
                sceneManager.mainMenu.UpdateL(gameTime, sceneManager);
            }

            if (gameState != GameState.MainMenu)
            {
                sceneManager.Update(gameTime);
                objectManager.playerHud.Update(gameTime);
                objectManager.gamePlayer.Update(gameTime);
                objectManager.Update(gameTime);
            }

            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // One Begin/End pair covers every component drawn below; with the default sort mode
            // later calls appear on top, so the HUD covers the player and objects.
            spriteBatch.Begin();
            if (gameState == GameState.MainMenu)
            {
                ((LevelMenu)sceneManager.mainMenu).DrawComponents(gameTime);
            }

            if (gameState != GameState.MainMenu)
            {               
                sceneManager.Draw(gameTime);
                objectManager.Draw(gameTime);
                objectManager.gamePlayer.Draw(gameTime);
                objectManager.playerHud.Draw(gameTime);
                sceneManager.DrawStar(gameTime);              
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
        /// <summary>
        /// touchprev keeps the previous frame's touches so the menu and HUD handlers can compare
        /// them with the current ones.
        /// </summary>
        TouchCollection touchstart, touchprev;
        ButtonState buttonState;
        public void Engine_Input(SceneManager sceneManager, ObjectManager objectManager)
        {
            touchstart = TouchPanel.GetState();
            buttonState = GamePad.GetState(PlayerIndex.One).Buttons.Back;
            if (gameState == GameState.MainMenu) ((LevelMenu)sceneManager.mainMenu).Input(sceneManager, objectManager, touchstart, touchprev, buttonState);
            else
            {
                // Back is read as a held state, not a press edge; once PauseGame or EndGame sets
                // MainMenu, the following frames send it to the menu instead.
                if (buttonState == ButtonState.Pressed)
                {
                    // While the level is still running, Back pauses it; once the level has ended,
                    // the result is checked before EndGame hides the level.
                    if (!((NormalLevel)sceneManager.currentLevel).EndGame)
                    {
                        sceneManager.PauseGame();
                    }
                    else
                    {
                        ((NormalLevel)sceneManager.currentLevel).CheckResult();
                        sceneManager.EndGame();
                    }
                }

                objectManager.playerHud.Input(sceneManager, objectManager, touchstart, touchprev, buttonState);
            }
            // Saved last so the next frame sees this frame's touches as the previous ones.
            touchprev = touchstart;
        }

        /// <summary>
        /// Stored as a byte; SHOT has the explicit value 3 and is the in-play state set by
        /// SceneManager.
        /// </summary>
        public enum GameState : byte
        { 
            None,MainMenu,SHOT = 3
        }
    }
}
