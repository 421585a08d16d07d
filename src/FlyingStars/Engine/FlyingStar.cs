/*
 * Defines a star that scrolls leftward along one of four rows while cycling through the animation
 * frames in ObjectManager.starTextureBuffer. The constructor places the star and makes it visible
 * and enabled. The owner must then call the two-argument Update each frame with a horizontal
 * speed, and Draw renders the current frame. Once the star has scrolled far enough past the left
 * edge it hides itself, and from then on that Update does nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvsaTo
{
    public class FlyingStar : GameObject
    {
        SceneManager sceneManager;

        ObjectManager objectManager;
        SpriteBatch spriteBatch;
        int frame;
        float tempRuch;
        /// <summary>
        /// Sprawdzenie czy obiekt koliduje z graczem
        /// </summary>
        public bool touch;
        TimeSpan timeAnim;

        public FlyingStar(Game game, SceneManager sceneManager, ObjectManager objectManager,int nrPos,int xPos)
            : base(game)
        {
            touch = false;
            timeAnim = new TimeSpan();
            frame = 0;
            

            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));


            this.objectManager = objectManager;
            this.sceneManager = sceneManager;

            //Pozycja gwiazdki wg numeru
            switch (nrPos)
            {
                // Rows are 120 units apart, starting at Y 20; an nrPos outside 0 to 3 leaves
                // position at (0,0) and ignores xPos.
                case 0: position = new Vector2(xPos, 20); break;
                case 1: position = new Vector2(xPos, 140); break;
                case 2: position = new Vector2(xPos, 260); break;
                case 3: position = new Vector2(xPos, 380); break;
            }
            
           
            this.Show();
        }

        public override void Draw(GameTime gameTime)
        {
            if (this.Visible)
            {
                spriteBatch.Draw(objectManager.starTextureBuffer[frame], new Rectangle((int)this.position.X,
                        (int)this.position.Y, objectManager.starTextureBuffer[frame].Width, objectManager.starTextureBuffer[frame].Height), Color.White);

            }
        }


        public override void Update(GameTime gameTime)
        {
        }
        public void Update(GameTime gameTime, float speedX)
        {
            if (this.Enabled)
            {
                //Ruch gwiazdek
                tempRuch += speedX * gameTime.ElapsedGameTime.Milliseconds;
                // Fractional movement carries over in tempRuch: with speedX 0.05 and 16 ms frames
                // it gains 0.8 and does not move, then reaches 1.6, moves 1 unit and keeps 0.6.
                if (tempRuch >= 1)
                {
                    position.X -= (int)tempRuch;
                    tempRuch -= (int)tempRuch;
                }
                //Odjęcie czasu aby przerwać loł
                timeAnim += gameTime.ElapsedGameTime;
                // Subtracting 33 ms rather than resetting keeps any leftover time, and the wrap
                // keeps frame between 0 and 19.
                if (timeAnim >= TimeSpan.FromMilliseconds(33))
                {
                    frame++;
                    if (frame == 20) frame = 0;
                    timeAnim -= TimeSpan.FromMilliseconds(33);
                }
                //Zaznaczenie - jak gwiazda wypadnie po za ekran ogóle
                if (this.position.X + 100 <= 0)
                {
                    // This happens once X is -100 or less.
                    this.Hide();
                }
            }
        }
    }
}
