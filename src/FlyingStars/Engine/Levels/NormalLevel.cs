/*
 * Gameplay screen in which waves of four stars spawn on a timer and are caught by overlapping the
 * player's box, scoring 20 points each. UpdateL runs in two phases. While neither EndGame nor
 * NextLevel is set, it handles collisions, movement, spawning and the end-of-level test. Once one
 * is set, it only advances the next timer until the overlay times out. A lost level saves the
 * score through CheckResult, which rewrites the score file LevelMenu reads, and then returns to
 * the menu. A won level calls GoNext, which raises the speed and starts fresh waves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework.Content;

namespace EvsaTo
{
    public class NormalLevel : Level
    {
        private SceneManager sceneManager;
        private ObjectManager objectManager;
        private Texture2D background;
        private Texture2D pod;
        public bool EndGame { get; set; }
        public bool NextLevel { get; set; }


        private ContentManager contentM;
        public List<FlyingStar> compoStar = new List<FlyingStar>();
         private SpriteBatch spriteBatch;
         private Random nextStar;
         private SpriteFont spriteFont;
        /// <summary>
        /// score carries across levels because GoNext never resets it; lv rises once per level won.
        /// </summary>
        public int score = 0; public int lv = 1;
       /// <summary>
       /// Number of four-star waves per level, so a level holds limit * 4 = 40 stars.
       /// </summary>
       public int limit = 10;
        /// <summary>
        /// Scales both the spawn timer and star movement; starts at 0.4 and rises by 0.1 per level
        /// won.
        /// </summary>
        public float speedX = 0.4f;
        /// <summary>
        /// countStars counts waves spawned this level; AddStars accumulates scaled milliseconds
        /// toward the next wave.
        /// </summary>
        public int countStars = 0; public float AddStars;
        /// <summary>
        /// Time spent on the current overlay; only GoNext resets it.
        /// </summary>
        public TimeSpan next = new TimeSpan();

        public NormalLevel(Game game,ObjectManager objectManager,SceneManager sceneManager)
            : base(game)
        {
            EndGame = false;
            NextLevel = false;
            nextStar = new Random();
            this.sceneManager = sceneManager;
            this.objectManager = objectManager;
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            contentM = (ContentManager)game.Services.GetService(typeof(ContentManager));
            LoadT();
         
        }
        public void LoadT()
        {
            background = contentM.Load<Texture2D>("Textures\\Background\\tlo1");
            pod = contentM.Load<Texture2D>("Textures\\MenuComp\\pod");
            spriteFont = contentM.Load<SpriteFont>("Textures\\bfont");
        }
       
        public override void UpdateL(GameTime gameTime, SceneManager sceneManager)
        {
            // Does nothing while hidden, since Hide also clears Enabled.
            if (this.Enabled == true)
            {
                if (NextLevel == false && EndGame == false)
                {
                    //collides
                    foreach (FlyingStar star in compoStar)
                    {
                        if (star.Enabled == true)
                        {
                            if (!star.touch)
                            {
                                // The player is a 150×50 box at its position and each star a
                                // 100×100 box. touch is set before hiding, so a star is never
                                // scored twice.
                                if (new Rectangle((int)objectManager.gamePlayer.position.X, (int)objectManager.gamePlayer.position.Y, 150, 50).Intersects(new Rectangle((int)star.position.X, (int)star.position.Y, 100, 100)))
                                {
                                    star.touch = true;
                                    star.Hide();
                                    score += 20;
                                }
                            }
                        }
                    }
                    // go
                    foreach (FlyingStar star in compoStar)
                    {
                        // Every star is moved, including ones already caught and hidden.
                        star.Update(gameTime, speedX);
                    }
                    // Example: at speedX 0.4 the 700 threshold is reached after 1750 ms of game
                    // time, and at 0.5 after 1400 ms. Subtracting 700 instead of zeroing keeps the
                    // leftover, though at most one wave spawns per update.
                    AddStars += gameTime.ElapsedGameTime.Milliseconds * speedX ;
                    if (AddStars >= 700 && countStars < limit)
                    {
                        // Each wave is four stars sharing one random selector from 0 to 3, with
                        // the last argument stepping 800, 900, 1000, 1100.
                        switch (nextStar.Next(4))
                        {
                            case 0:
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 0, 800));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 0, 900));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 0, 1000));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 0, 1100));
                                countStars++;
                                break;
                            case 1:
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 1, 800));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 1, 900));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 1, 1000));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 1, 1100));
                                countStars++;
                                break;
                            case 2:
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 2, 800));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 2, 900));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 2, 1000));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 2, 1100));
                                countStars++;
                                break;
                            case 3:
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 3, 800));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 3, 900));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 3, 1000));
                                compoStar.Add(new FlyingStar(Game, sceneManager, objectManager, 3, 1100));
                                countStars++;
                                break;
                        }
                        AddStars -= 700;
                    }

                    // The level ends once every wave has spawned and the most recently added star
                    // is no longer Enabled. limit must stay above zero, otherwise the list can be
                    // empty here and indexing it throws. Missing more than 5 % of the limit * 4
                    // stars loses. With 40 stars the bound is 2, so catching 38 advances and
                    // catching 37 ends the game.
                    if (countStars >= limit && compoStar[compoStar.Count - 1].Enabled == false)
                    {
                        int sum = 0;
                        foreach (FlyingStar star in compoStar)
                        {
                            if (star.touch) sum++;
                        }
                        if (sum < (limit * 4))
                        {
                            if ((limit * 4 - sum) > (limit * 4 * 0.05))
                            {
                                EndGame = true;
                                // Returning skips the rest of this update; the overlay phase
                                // starts on the next call.
                                return;
                            }
                            else
                            {

                                NextLevel = true;
                                lv++;
                                return;
                            }
                        }
                        else
                        {
                            NextLevel = true;
                            lv++;
                            return;
                        }
                    }
                }
                else
                {
                    // The losing overlay stays for 3000 ms before the score is checked and the
                    // menu returns; the next-level overlay stays for 800 ms before GoNext.
                    next += gameTime.ElapsedGameTime;
                    if (EndGame == true && (next >= TimeSpan.FromMilliseconds(3000)))
                    {
                        // CheckResult can wait on the on-screen keyboard before the menu is
                        // restored.
                        CheckResult();
                        sceneManager.ReturnMenu();
                    }
                    if(NextLevel==true && (next>=TimeSpan.FromMilliseconds(800)))
                    {
                        GoNext();
                    }
                
                }
            
            }
         
        }
        /// <summary>
        /// Clears the win flag, timer, wave count, accumulator and star list, and raises speedX by
        /// 0.1; score and lv are kept.
        /// </summary>
        public void GoNext()
        {
            NextLevel = false; 
            
            speedX += 0.1f;
            countStars = 0;
            compoStar.Clear(); 
            next = TimeSpan.Zero;
            AddStars = 0;
        }
        /// <summary>
        /// Draws only while Visible: the background stretched to 800×480, then the visible stars,
        /// then the loss or next-level overlay on the pod texture.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (Visible == true)
            {
                spriteBatch.Draw(background, new Rectangle(0, 0, 800, 480), Color.White);
                foreach (FlyingStar star in compoStar)
                {
                   
                    if(star.Visible==true)
                    {
                        star.Draw(gameTime);
                    }
                }
                if (EndGame == true)
                {
                    spriteBatch.Draw(pod, new Rectangle(400 - pod.Width/2, 40, pod.Width, pod.Height), Color.White);
                    spriteBatch.DrawString(spriteFont, "You LOSE! Try again", new Vector2(400 - pod.Width/2+10 ,200), Color.White); 
                }
                if (NextLevel ==true)
                {
                    spriteBatch.Draw(pod, new Rectangle(400 - pod.Width/2, 40, pod.Width, pod.Height), Color.White);
                    spriteBatch.DrawString(spriteFont, "Next Level!", new Vector2(400 - pod.Width / 2 + 160, 200), Color.White);
                }
            }
        }

        /// <summary>
        /// Inserts the current score into the eight-line table in score.txt, where each line is
        /// name.score and earlier lines are expected to hold higher scores. Comparing stops at the
        /// first line whose score is strictly lower, so a tie does not place. That slot takes the
        /// new entry, and after reading, the lines below shift down one place, dropping the last.
        /// The file is rewritten only if an entry was inserted.
        /// </summary>
        public void CheckResult()
        {
            bool newrecord = false;
            bool oldrecord = true;
            string[] records = new string[8];
            string linerecord;
            int i = 0;
            string last = "";
            int lp = 7;
            IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication();
            // The file must already exist; FileShare.None keeps it locked while it is read.
            using (IsolatedStorageFileStream isolatedStorageFileStream= new IsolatedStorageFileStream("FlyingStars/score.txt",FileMode.Open,FileAccess.Read,FileShare.None,isolatedStorageFile))
            {
                using (StreamReader sr = new StreamReader(isolatedStorageFileStream))
                {
                    while ((linerecord=sr.ReadLine())!=null)
                    {
                        // Each line needs a numeric part after the first '.', or int.Parse throws.
                        if(oldrecord==true)
                        {if(int.Parse(linerecord.Split('.')[1])<score)
                        {
                            string name= "";
                            string n = "";
                            // EndShowKeyboardInput follows Begin directly, so this waits for the
                            // player. Cancelling returns null, which breaks out of reading with
                            // newrecord still false, so nothing is saved.
                            IAsyncResult result = Guide.BeginShowKeyboardInput(PlayerIndex.One, "Congratulations! new record", "Insert Your Name (max '7'char)", "inco", null, null);
                            name = Guide.EndShowKeyboardInput(result);
                            if(name==null) break;
                            // Dots are removed because '.' separates name from score, and the name
                            // is cut to seven characters; for example, "Starfighter" becomes
                            // "Starfig".
                            name = name.Replace(".", "");
                            if (name.Length > 7)
                            {
                                for (int j = 0; j < 7; j++)
                                    n += name[j];
                            }
                            else
                                n = name;

                            records[i] = n + '.' + score.ToString();
                            newrecord = true;
                            oldrecord = false;
                            // The displaced line is kept so the shift below can move it down one
                            // place.
                            last = linerecord;
                            lp = i;
                        }
                        else
                        { records[i] = linerecord; }
                        }
                        else
                        { records[i] = linerecord; }
                        i++;
                    }
                    if (newrecord == true)
                    {
                        if (lp < 7)
                        {
                            lp++;
                            for (; lp <= 7; lp++)
                            {
                                string ll = records[lp];
                                records[lp] = last;
                                last = ll;
                            }
                        }
                    }
                }
            }
            if (newrecord == true)
            {
                // FileMode.Create truncates the file, and all eight slots are written back in
                // order.
                using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream("FlyingStars/score.txt", FileMode.Create, FileAccess.Write, FileShare.None, isolatedStorageFile))
                {
                    using (StreamWriter sr = new StreamWriter(isolatedStorageFileStream))
                    {
                        foreach (string record in records)
                        {
                            sr.WriteLine(record);
                        }
                    }
                }
            }
        }
    }
}
