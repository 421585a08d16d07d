/*
 * Start button for the menu that only draws its texture at its position at the texture's own size.
 * It has no action of its own: LevelMenu tests touches against its rectangle and calls the scene
 * manager's RunMission.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace EvsaTo
{
    public class Sbutton : DrawableGameComponent
    {
        private Vector2 size;
        public Vector2 position;
        private SpriteBatch spriteBatch;
        public Microsoft.Xna.Framework.Graphics.Texture2D texture;
       
        public Sbutton( Game game, Vector2 size,Vector2 position,Texture2D texture):base(game)
        {
            this.size = size;
            this.texture = texture;
            this.position = position;
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(texture, new Rectangle((int)position.X, (int)position.Y, texture.Width, texture.Height), Color.White);
            base.Draw(gameTime);
        }
    }
}
