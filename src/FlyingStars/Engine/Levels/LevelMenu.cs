/*
 * Main menu screen with two pages, the button page and the high-score table, drawn through a
 * SpriteBatch shared via the game services. The constructor loads every texture first, because the
 * stars and buttons are placed from texture widths. UpdateL copies the pause state and animates
 * the stars of the current page. Input handles the back button and the first touch point.
 * DrawComponents renders into a batch that must already be begun. The buttons hold no hit logic:
 * Input tests touches against their rectangles and then calls Exit, ShowHigh, ReturnMenu or the
 * scene manager's RunMission.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;


namespace EvsaTo
{
    public class LevelMenu : Level
    {
        private ObjectManager objectManager;
        private SpriteBatch spriteBatch;
        private ContentManager contentM;
        /// <summary>
        /// Public so Hbutton and Bbutton can switch pages; DrawComponents, UpdateL and Input all
        /// branch on it, so a change shows on the next call of each.
        /// </summary>
        public MenuState menuState;
        private Texture2D background;
        private Texture2D title;
        /// <summary>
        /// Set in UpdateL from the scene manager's pause state; while true, DrawComponents adds a
        /// "Pause" label at (200, 20).
        /// </summary>
        private bool showPause;
        List<DrawableGameComponent> components = new List<DrawableGameComponent>();

        //hbut-highscore,sbut-start,ebut-exit,bbut-back

        private Sbutton sbutton;
        private Hbutton hbutton;
        private Ebutton ebutton;
        private Bbutton bbutton;

        /// <summary>
        /// star1 to star3 belong to the main page and star4 to the high-score page; only the
        /// current page's stars are updated and drawn.
        /// </summary>
        private Star star1;
        private Star star2;
        private Star star3;
        private Star star4;


        private Texture2D tsbutton;
        private Texture2D thbutton;
        private Texture2D tebutton;
        private Texture2D tbbutton;
        private Texture2D pod;
        private SpriteFont spriteFont;

        
        public LevelMenu(Game game,ObjectManager objectManager): base(game)
        {
             menuState = MenuState.main;
             spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
             contentM = (ContentManager)Game.Services.GetService(typeof(ContentManager));
             this.objectManager = objectManager;
             showPause=false;

             // Must run before the stars and buttons are built, since their positions read the
             // texture widths.
             LoadTexture();
             // Buttons are centred on x = 400 with 400 - width/2, and each star sits 100 px
             // further left and 30 px higher than its button. For example, a 200 px wide start
             // texture puts the button at (300, 140) and star1 at (200, 110).
             star1 = new Star(game, new Vector2(400-tsbutton.Width/2-100, 110), objectManager);
             star2 = new Star(game, new Vector2(400 - thbutton.Width/2-100, 220), objectManager);
             star3 = new Star(game, new Vector2(400 - tebutton.Width/2-100, 330), objectManager);
             star4 = new Star(game, new Vector2(400 - tbbutton.Width/2-100, 370), objectManager);
             sbutton = new Sbutton(game, new Vector2(tsbutton.Width, tsbutton.Height), new Vector2(400 - tsbutton.Width/2, 140), tsbutton);
             hbutton = new Hbutton(game, new Vector2(thbutton.Width, thbutton.Height), new Vector2(400 - thbutton.Width/2, 250), thbutton,this);
             ebutton = new Ebutton(game, new Vector2(tebutton.Width, tebutton.Height), new Vector2(400 - tebutton.Width/2, 360), tebutton);
             bbutton = new Bbutton(game, new Vector2(tbbutton.Width, tbbutton.Height), new Vector2(400 - tsbutton.Width/2, 400), tbbutton,this);


        }

        public void LoadTexture()
        {
            title = contentM.Load<Texture2D>("Textures\\MenuComp\\title");
            tsbutton = contentM.Load<Texture2D>("Textures\\MenuComp\\start");
            thbutton = contentM.Load<Texture2D>("Textures\\MenuComp\\high");
            tebutton = contentM.Load<Texture2D>("Textures\\MenuComp\\exit");
            tbbutton = contentM.Load<Texture2D>("Textures\\MenuComp\\back");
            spriteFont = contentM.Load<SpriteFont>("Textures\\MenuComp\\fonty1");
            background = contentM.Load<Texture2D>("Textures\\MenuComp\\background");
            pod = contentM.Load<Texture2D>("Textures\\MenuComp\\pod");
        }
        public override void Draw(GameTime gameTime)
        {

            foreach (DrawableGameComponent component in components)
             component.Draw(gameTime);

          
        }
        /// <summary>
        /// Renders one frame back to front: background, components, title, optional pause label,
        /// then the current page. Every SpriteBatch call here needs the caller to have called Begin
        /// on the shared batch, and End afterwards.
        /// </summary>
        public void DrawComponents(GameTime gameTime)
        {
            spriteBatch.Draw(background, new Rectangle(0, 0, background.Width, background.Height), Color.White);
            this.Draw(gameTime);
            spriteBatch.Draw(title, new Rectangle(400 - title.Width/2, 50, title.Width, title.Height), Color.White);
            if (showPause == true)
            {
                spriteBatch.DrawString(spriteFont, "Pause", new Vector2(200, 20), Color.White); 
            }
            switch (menuState)
            {
                case MenuState.main:
                    {
                        star1.Draw(gameTime);
                        star2.Draw(gameTime);
                        star3.Draw(gameTime);
                        sbutton.Draw(gameTime);
                        hbutton.Draw(gameTime);
                        ebutton.Draw(gameTime);
                        
                        break;
                    }
                case MenuState.highscore:
                    {
                        spriteBatch.Draw(pod, new Rectangle(400 - pod.Width/2, 40, pod.Width, pod.Height), Color.White);
                        // The score file is reopened and parsed on every frame this page is drawn;
                        // it must already exist, since FileMode.Open does not create it.
                        IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication();
                        using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream("FlyingStars/score.txt", FileMode.Open, FileAccess.Read, FileShare.Write, isolatedStorageFile))
                        {
                            int i = 0;
                            string linerecord;
                            // Room for eight lines; a ninth would index past the array, and fewer
                            // than eight leave null entries that the drawing below cannot split.
                            string[] records=new string[8];
                            using (StreamReader sr = new StreamReader(isolatedStorageFileStream))
                            {
                                while ((linerecord = sr.ReadLine()) != null)
                                {
                                    records[i] = linerecord;
                                    i++;
                                }
                            }
                            // Each line is split on '.' into name (part 0) and score (part 1).
                            // Entries 0 to 3 fill a left column at x 70 and 290, and entries 4 to
                            // 7 a right column at x 410 and 630, in rows 50 px apart from y 150 to
                            // 300. For example, entry 5 draws at y 200 in the right column.
                            spriteBatch.DrawString(spriteFont, records[0].Split('.')[0], new Vector2(70 , 150), Color.White);
                            spriteBatch.DrawString(spriteFont, records[0].Split('.')[1], new Vector2(290 , 150), Color.White);
                            spriteBatch.DrawString(spriteFont, records[1].Split('.')[0], new Vector2(70 , 200), Color.White);
                            spriteBatch.DrawString(spriteFont, records[1].Split('.')[1], new Vector2(290 , 200), Color.White);
                            spriteBatch.DrawString(spriteFont, records[2].Split('.')[0], new Vector2(70 , 250), Color.White);
                            spriteBatch.DrawString(spriteFont, records[2].Split('.')[1], new Vector2(290 , 250), Color.White);
                            spriteBatch.DrawString(spriteFont, records[3].Split('.')[0], new Vector2(70 , 300), Color.White);
                            spriteBatch.DrawString(spriteFont, records[3].Split('.')[1], new Vector2(290 , 300), Color.White);
                            spriteBatch.DrawString(spriteFont, records[4].Split('.')[0], new Vector2(410, 150), Color.White);
                            spriteBatch.DrawString(spriteFont, records[4].Split('.')[1], new Vector2(630, 150), Color.White);
                            spriteBatch.DrawString(spriteFont, records[5].Split('.')[0], new Vector2(410, 200), Color.White);
                            spriteBatch.DrawString(spriteFont, records[5].Split('.')[1], new Vector2(630, 200), Color.White);
                            spriteBatch.DrawString(spriteFont, records[6].Split('.')[0], new Vector2(410, 250), Color.White);
                            spriteBatch.DrawString(spriteFont, records[6].Split('.')[1], new Vector2(630, 250), Color.White);
                            spriteBatch.DrawString(spriteFont, records[7].Split('.')[0], new Vector2(410, 300), Color.White);
                            spriteBatch.DrawString(spriteFont, records[7].Split('.')[1], new Vector2(630, 300), Color.White);
                        }
                        star4.Draw(gameTime);
                        bbutton.Draw(gameTime);
                        break; 
                    }
            }

        }
        public override void UpdateL(GameTime gameTime, SceneManager sceneManager)
        {
            // Any pause state other than None shows the label.
            if (sceneManager.pauseState == SceneManager.Pause.None) showPause = false;
            else showPause = true;
            // Only the page on screen animates its stars, matching what DrawComponents draws.
            if (menuState == MenuState.main)
            {
                star1.Update(gameTime);
                star2.Update(gameTime);
                star3.Update(gameTime);
            }
            if (menuState == MenuState.highscore) star4.Update(gameTime);
            
              foreach (DrawableGameComponent component in components)
                {
                   if (component.Enabled)
                  {
                    component.Update(gameTime);
                  }
                  else
                  {
                   continue;
                   }
                }
              

        }
        /// <summary>
        /// The back button is checked before touches, so a back press that returns to the main page
        /// lets a touch in the same call be tested against the main-page buttons.
        /// </summary>
        public void Input(SceneManager sceneManager,ObjectManager objectManager,TouchCollection touchstart,TouchCollection touchprev,ButtonState buttonState)
        {
            if (buttonState == ButtonState.Pressed)
            {
                // Without a pause, back leaves the high-score page or exits the game from the main
                // page. During a PSHOT pause it resumes the game, and other pause values ignore
                // it.
                if (sceneManager.pauseState == SceneManager.Pause.None)
                {
                    if (menuState != MenuState.main) menuState = MenuState.main;
                    else Game.Exit();
                }
                else if (sceneManager.pauseState == SceneManager.Pause.PSHOT) sceneManager.ResumeGame();
            }
            if (touchstart.Count > 0)
            {
                // Only a touch that has just landed counts, so holding a finger down triggers a
                // button once.
                if (touchstart[0].State == TouchLocationState.Pressed)
                {
                    switch (menuState)
                    {

                        case MenuState.main:
                            {
                                // A 5×5 box at the touch point is tested against each button's
                                // rectangle, at its position and with its texture's size. The
                                // three tests are separate ifs, so overlapping rectangles can fire
                                // more than one action from one touch.
                                if (new Rectangle((int)touchstart[0].Position.X, (int)touchstart[0].Position.Y, 5, 5).Intersects(new Rectangle((int)ebutton.position.X, (int)ebutton.position.Y, tebutton.Width, tebutton.Height)))
                                    ebutton.Exit();
                                 if (new Rectangle((int)touchstart[0].Position.X, (int)touchstart[0].Position.Y, 5, 5).Intersects(new Rectangle((int)hbutton.position.X, (int)hbutton.position.Y, thbutton.Width, thbutton.Height)))
                                    hbutton.ShowHigh();
                                 if (new Rectangle((int)touchstart[0].Position.X, (int)touchstart[0].Position.Y, 5, 5).Intersects(new Rectangle((int)sbutton.position.X, (int)sbutton.position.Y, tsbutton.Width, tsbutton.Height)))
                                 {
                                     sceneManager.RunMission();

                                 }
                             
                                     break;
                            }
                        case MenuState.highscore:
                            {
                              // On the high-score page only the back button is tested.
                              if (new Rectangle((int)touchstart[0].Position.X, (int)touchstart[0].Position.Y, 5, 5).Intersects(new Rectangle((int)bbutton.position.X, (int)bbutton.position.Y, tbbutton.Width, tbbutton.Height)))
                                    bbutton.ReturnMenu();
                                break;
                            }

                    }
                }
            }
        }


        /// <summary>
        /// A new value also needs a case in each switch; otherwise its page shows only the
        /// background, components, title and pause label.
        /// </summary>
        public enum MenuState
        {
            main,
            highscore
        }
    }
}
