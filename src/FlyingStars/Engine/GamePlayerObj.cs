/*
 * Defines the player, which moves only vertically at speedY units per millisecond and bounces
 * between a top bound of 0 and a bottom bound of 480. It starts at (200, 225), but the base
 * constructor leaves it hidden and disabled until Show is called. speedY, tempY and frame are
 * public, so other code can steer or reset the player. Update applies the motion, animates through
 * ObjectManager.playerBuffer, then checks the bounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EvsaTo
{
    public class GamePlayer1 : GameObject
    {

        SceneManager sceneManager;

        ObjectManager objectManager;
        SpriteBatch spriteBatch;

        TimeSpan timeAnim;
        public float speedY;
        private bool koliz;
        public float tempY;
        public int frame;
        public GamePlayer1(Game game, ObjectManager objectManager, SceneManager sceneManager)
            : base(game)
        {
            this.sceneManager = sceneManager;
            this.objectManager = objectManager;
            tempY = 0;
            speedY = 0; koliz = false;

            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));

            //Fizyka
            timeAnim = new TimeSpan();

            //Podstawowe pozycje klocka
            position = new Vector2(200, 225);
            frame = 0;
        }

        public override void Draw(GameTime gameTime)
        {
            if (this.Visible)
            {
                spriteBatch.Draw(objectManager.playerBuffer[frame], new Rectangle((int)this.position.X,
                        (int)this.position.Y, objectManager.playerBuffer[frame].Width, objectManager.playerBuffer[frame].Height), Color.White);

            }
        }

        public override void Update(GameTime gameTime)
        {

            if (this.Enabled)
            {
                tempY += speedY * gameTime.ElapsedGameTime.Milliseconds;
                // The cast truncates toward zero, so movement in either direction is in whole
                // units and the signed remainder is kept: -1.7 moves up 1 and keeps -0.7.
                if (tempY >= 1 || tempY <= -1)
                {
                    position.Y += (int)tempY;
                    tempY -= (int)tempY;

                }
                //Odjęcie czasu aby przerwać loł
                timeAnim += gameTime.ElapsedGameTime;
                if (timeAnim >= TimeSpan.FromMilliseconds(33))
                {
                    frame++;
                    if (frame == 20) frame = 0;
                    timeAnim -= TimeSpan.FromMilliseconds(33);
                }



                // A hit clamps the player inside the bounds, treating it as 50 units tall, and
                // reverses and halves speedY, so 0.4 becomes -0.2. koliz then skips this check for
                // one update, so the clamped player is not bounced a second time.
                if (!koliz)
                {
                    if (this.position.Y <= 0)
                    {
                        this.position.Y = 0;
                        speedY = -(speedY / 2);
                        koliz = true;
                    }
                    else if (this.position.Y + 50 >= 480)
                    {
                        this.position.Y = 430;
                        speedY = -(speedY / 2);
                        koliz = true;
                    }
                }
                else { koliz = false; }
            }
        }
    }
}
