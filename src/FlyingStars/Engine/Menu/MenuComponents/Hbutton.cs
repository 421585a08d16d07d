/*
 * High-score button for the menu. It draws its texture at its position at the texture's own size,
 * and ShowHigh switches the LevelMenu it was given to the high-score page.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EvsaTo
{
    public class Hbutton : DrawableGameComponent
    {
        private Vector2 size;
        private LevelMenu levelMenu;
        public Vector2 position;
        private SpriteBatch spriteBatch;
        public Texture2D texture;
        public Hbutton(Game game, Vector2 size,Vector2 position,Texture2D texture,LevelMenu levelMenu) : base(game)
        {
            this.size = size;
            this.levelMenu = levelMenu;
            this.texture = texture;
            this.position = position;
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
        }
        public override void Draw(GameTime gameTime)
        {
           
                spriteBatch.Draw(texture, new Rectangle((int)position.X, (int)position.Y, texture.Width, texture.Height), Color.White);
             base.Draw(gameTime);
             
        }
        public void ShowHigh()
        {
            // Only the state changes here; the next DrawComponents and Input calls on LevelMenu
            // pick up the new page.
            levelMenu.menuState = LevelMenu.MenuState.highscore; 
        }
    }
}
