/*
 * Switches the game between the main menu and a mission level by showing and hiding the level,
 * player and HUD and setting Engine.gameState to MainMenu or SHOT. LoadMain must run first, since
 * every other switch uses mainMenu, and the switches rely on Engine.Run having set the HUD and
 * player. Update and Draw forward to whichever level is current.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EvsaTo
{   
    public class SceneManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        Game game;
        ObjectManager objectManager;
        public Engine engine;

        /// <summary>
        /// PSHOT records that play was paused from the SHOT state; RunMission and ResumeGame reset
        /// it to None.
        /// </summary>
        public enum Pause : byte { None, PSHOT }

        public Level currentLevel { get; protected set; }           

        public Level mainMenu { get; protected set; }

        public Pause pauseState;

        public void EndGame()
        {
            // The current level is only hidden, not dropped, so ResumeGame can show it again until
            // the next RunMission replaces it.
            currentLevel.Hide(); objectManager.gamePlayer.Hide(); objectManager.playerHud.Hide();
            mainMenu.Show();
            engine.gameState = Engine.GameState.MainMenu;
        }

        public void ResumeGame()
        {
            mainMenu.Hide(); objectManager.gamePlayer.Show(); objectManager.playerHud.Show();
            currentLevel.Show();
            engine.gameState = Engine.GameState.SHOT; pauseState = Pause.None;
        }
        public void RunMission()
        {
            // Each mission gets a new level and a new player, while the HUD object is reused.
            currentLevel = new NormalLevel(game, objectManager, this);
            pauseState = Pause.None;
            objectManager.gamePlayer = new GamePlayer1(game, objectManager, this);
            mainMenu.Hide();
            currentLevel.Show(); 
            objectManager.gamePlayer.Show(); objectManager.playerHud.Show();
            engine.gameState = Engine.GameState.SHOT;
        }

        public SceneManager(Game game, ObjectManager objectManager, Engine engine)
            : base(game)
        {
            this.objectManager = objectManager;
            this.game = game;
            this.engine = engine;
            this.pauseState = Pause.None;
        }
        public void PauseGame()
        {
            // Only the SHOT state pauses; in any other state the call does nothing.
            switch (engine.gameState)
            {
                case Engine.GameState.SHOT:
                    {
                        pauseState = Pause.PSHOT;
                        currentLevel.Hide();
                        objectManager.gamePlayer.Hide(); objectManager.playerHud.Hide();
                        mainMenu.Show();
                        engine.gameState = Engine.GameState.MainMenu;
                        break;
                    }
            }
        }
        public void ReturnMenu()
        {
            currentLevel.Hide();
            objectManager.gamePlayer.Hide(); objectManager.playerHud.Hide();
            mainMenu.Show();
            engine.gameState = Engine.GameState.MainMenu;
        }
        public void LoadMain()
        {
            mainMenu = new LevelMenu(Game, objectManager); 
            // Until the first RunMission, the current level is the menu itself.
            currentLevel = mainMenu;       
            mainMenu.Show();
        }

        public override void  Update(GameTime gameTime)
        {
            // The level is updated only while Enabled and drawn only while Visible, so Show and
            // Hide decide whether it takes part in a frame.
            if (currentLevel.Enabled)
                currentLevel.UpdateL(gameTime, this);
            base.Update(gameTime);
        }
        public override void  Draw(GameTime gameTime)
        {
            if (currentLevel.Visible)
            {
                currentLevel.Draw(gameTime);
            }
            base.Draw(gameTime);
        }

        public void DrawStar(GameTime gameTime) { }
    }
}
