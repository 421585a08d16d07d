/*
 * Defines a stationary menu star that loops the same 20-frame animation as FlyingStar, read from
 * ObjectManager.starTextureBuffer, with no movement or hiding.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvsaTo
{
    public class Star : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        ObjectManager objectManager;
        public Vector2 position;
        public int frame;
        public TimeSpan timeF;



        public Star(Game game, Vector2 position, ObjectManager objectManager)
            : base(game)
        {
            // The SpriteBatch is fetched only once here, so it must already be registered in
            // Game.Services when a Star is built.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            timeF = new TimeSpan();
            this.objectManager = objectManager;
            this.position = position;
            frame = 0;
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(objectManager.starTextureBuffer[frame], new Rectangle((int)this.position.X,
                    (int)this.position.Y, objectManager.starTextureBuffer[frame].Width, objectManager.starTextureBuffer[frame].Height), Color.White);

        }
        public override void Update(GameTime gameTime)
        {
            //anim
            timeF += gameTime.ElapsedGameTime;
            // Every 33 ms of elapsed time advances one frame; the overshoot stays in timeF, and
            // frame wraps from 19 back to 0. Both fields are public, so callers can offset a
            // star's phase.
            if (timeF >= TimeSpan.FromMilliseconds(33))
            {
                frame++;
                if (frame == 20) frame = 0;
                timeF -= TimeSpan.FromMilliseconds(33);
            }
        }
    }

}
