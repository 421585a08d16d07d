/*
 * Draws a menu button texture at a set position and lets the caller send the owning LevelMenu back
 * to its main state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvsaTo
{
    public class Bbutton : DrawableGameComponent
    {
        Vector2 size;
        public Vector2 position;
        SpriteBatch spriteBatch;
        public Texture2D texture;
        LevelMenu levelMenu;

        public Bbutton(Game game, Vector2 size, Vector2 position, Texture2D texture,LevelMenu levelMenu)
            : base(game)
        {
            this.size = size;
            this.texture = texture;
            this.position = position;
            this.levelMenu = levelMenu;

            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
        }

        public override void Draw(GameTime gameTime)
        {

            // The button is drawn at the texture's own width and height; calling Begin and End on
            // the shared SpriteBatch is left to the caller.
            spriteBatch.Draw(texture, new Rectangle((int)position.X, (int)position.Y, texture.Width, texture.Height), Color.White);

            base.Draw(gameTime);
        }

        public void ReturnMenu()
        {
            // This only changes the state field; nothing is drawn or updated here.
            levelMenu.menuState = LevelMenu.MenuState.main;
        }
    }
}
