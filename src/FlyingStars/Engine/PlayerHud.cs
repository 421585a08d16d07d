/*
 * Draws the in-play heads-up display and turns touches on its two on-screen buttons into vertical
 * speed changes for the player. Engine creates it once, and SceneManager calls Show and Hide as
 * play starts and stops. Engine.Draw calls Draw inside its already open SpriteBatch, and
 * Engine_Input forwards touches to Input whenever the menu is not active.
 */
using System.IO.IsolatedStorage;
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
    public class PlayerHud : Microsoft.Xna.Framework.DrawableGameComponent
    {
        ContentManager contentManager;

        SpriteFont scoreFont;
        Engine engine;
        SpriteBatch spriteBatch;
        SceneManager sceneManager;

        Texture2D ster1, ster2, pod2;

        public PlayerHud(Game game, Engine engine, SceneManager sceneManager)
            : base(game)
        {
            // Starts hidden; SceneManager shows it when a mission starts or resumes.
            Hide();
            this.engine = engine;
            this.sceneManager = sceneManager;
            // Draw never calls Begin, so it relies on Engine.Draw having begun this shared batch.
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            contentManager = (ContentManager)Game.Services.GetService(typeof(ContentManager));
            LoadTexture();
        }
        protected void LoadTexture()
        {
            ster1 = contentManager.Load<Texture2D>("Textures\\HudComp\\ster1");
            ster2 = contentManager.Load<Texture2D>("Textures\\HudComp\\ster2");
            pod2 = contentManager.Load<Texture2D>("Textures\\HudComp\\pod2");
            scoreFont = contentManager.Load<SpriteFont>("Textures\\MenuComp\\fonty1");
        }
        public void Show()
        {
            Visible = true;
            this.Enabled = true;
        }
        public void Hide()
        {
            Visible = false;
            this.Enabled = false;
        }
        public override void Draw(GameTime gameTime)
        {
            if (Visible == true)
            {
                // The panel and text share the top-left 200x50 area, and the two button textures
                // are drawn at the same rectangles Input tests, so moving one means moving the
                // other.
                spriteBatch.Draw(pod2, new Rectangle(0, 0, 200, 50), Color.White);
                spriteBatch.DrawString(scoreFont, "Level: " + ((NormalLevel)sceneManager.currentLevel).lv, new Vector2(0, 25), Color.White);
                spriteBatch.DrawString(scoreFont, "Score: " + ((NormalLevel)sceneManager.currentLevel).score, new Vector2(0, 0), Color.White);
                spriteBatch.Draw(ster1, new Rectangle(0, 280, 100, 100), Color.White);
                spriteBatch.Draw(ster2, new Rectangle(0, 380, 100, 100), Color.White);
            }
            base.Draw(gameTime);
        }
 
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public void Input(SceneManager sceneManager, ObjectManager objectManager, TouchCollection touchStart, TouchCollection touchPrev, ButtonState buttonState)
            {

            // Only the first touch point counts, and only during play while the level has neither
            // ended nor moved to the next level.
            if (sceneManager.engine.gameState == Engine.GameState.SHOT &&
                touchStart.Count > 0 &&
                ((NormalLevel)sceneManager.currentLevel).EndGame == false &&
                ((NormalLevel)sceneManager.currentLevel).NextLevel == false)
            {
                // A 1x1 rectangle at the truncated touch point works as a point test: y 379.9
                // becomes 379 and hits the upper button, while y 380 hits the lower one.
                if (new Rectangle((int)touchStart[0].Position.X, (int)touchStart[0].Position.Y, 1, 1).Intersects(new Rectangle(0, 280, 100, 100)))
                {
                    // Each frame with a touch on the upper button lowers speedY by 0.08 down to
                    // -0.4; for example -0.36 becomes -0.44 and is clamped to -0.4.
                    if (objectManager.gamePlayer.speedY > -0.4f) objectManager.gamePlayer.speedY -= 0.08f;
                    if (objectManager.gamePlayer.speedY < -0.4f) objectManager.gamePlayer.speedY = -0.4f;
                }
                else if (new Rectangle((int)touchStart[0].Position.X, (int)touchStart[0].Position.Y, 1, 1).Intersects(new Rectangle(0, 380, 100, 100)))
                {
                    // The lower button mirrors this, raising speedY by 0.08 up to a cap of 0.4.
                    if (objectManager.gamePlayer.speedY < 0.4f) objectManager.gamePlayer.speedY += 0.08f;
                    if (objectManager.gamePlayer.speedY > 0.4f) objectManager.gamePlayer.speedY = 0.4f;
                }
            }
        }
    }
}
