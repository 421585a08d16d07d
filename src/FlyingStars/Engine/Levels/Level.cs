/*
 * Abstract base for game screens: each starts hidden and disabled, Show and Hide switch Visible
 * and Enabled together, and subclasses supply drawing and an UpdateL step that receives the scene
 * manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace EvsaTo
{
    public abstract class Level :DrawableGameComponent
    {

        public abstract override void Draw(GameTime gameTime);


        public abstract void UpdateL(GameTime gameTime, SceneManager sceneManager);

        public Level(Game game) : base(game)
        {
            this.Hide();
        }
        public void Show()
        {
            this.Visible = true;
            this.Enabled = true;
        }

        public void Hide()
        {
            this.Visible = false;
            this.Enabled = false;
        }

    }
}
