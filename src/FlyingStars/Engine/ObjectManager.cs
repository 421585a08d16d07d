/*
 * Loads and holds the star and player texture sets for the engine's lifetime, together with the
 * shared HUD and player references. The constructor takes the ContentManager from the game
 * services and at once loads forty textures, so that service must be registered before the Engine
 * is constructed. Other code reads the arrays by index and reaches the HUD and player through the
 * playerHud and gamePlayer fields. Those fields stay null until Engine.Run sets them, and
 * SceneManager.RunMission later replaces the player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EvsaTo // IN THIS CLASS WILL BE LOADED OBJECTS THAT ARE BUILD ONLY ONCE IN PROGRAM
{
    //This pland of this class is to maintain only SPECIFIED to engine objects. For example, we can't have here a model because we've given
    //a texture function that permits that each model has different texture. So only specified and static objects are
    // supposed to bein class.
    public class ObjectManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        Game game;
        /// <summary>
        /// Twenty star textures; slot i holds the asset whose name ends in i + 1, so slot 0 ends in
        /// 1 and slot 19 ends in 20.
        /// </summary>
        public Texture2D[] starTextureBuffer;
        /// <summary>
        /// Twenty player textures numbered the same way: slots 0 to 19 hold assets 1 to 20.
        /// </summary>
        public Texture2D[] playerBuffer;
        /// <summary>
        /// Offsets start at zero; nothing in this class reads them.
        /// </summary>
        public int shiftPosX { get; set; }
        public int shiftPosY { get; set; }

        /// <summary>
        /// Set by Engine.Run; the HUD object is kept across missions, while gamePlayer is replaced
        /// by each RunMission.
        /// </summary>
        public PlayerHud playerHud;
        public GamePlayer1 gamePlayer;

        ContentManager contentM;

        public ObjectManager(Game game)
            : base(game)
        {
            this.game = game;
            // Fetched before LoadT, which uses it; if the service is absent the cast gives null
            // and the first Load call fails.
            contentM = (ContentManager)Game.Services.GetService(typeof(ContentManager));
            shiftPosX = 0; shiftPosY = 0; LoadT();
        }

        /// <summary>
        /// Allocates fresh arrays and fills all twenty slots of each; ContentManager caches assets
        /// by name, so loading the same names again returns the textures already loaded.
        /// </summary>
        public void LoadT()
        {
            starTextureBuffer = new Texture2D[20];
            starTextureBuffer[0] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda1");
            starTextureBuffer[1] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda2");
            starTextureBuffer[2] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda3");
            starTextureBuffer[3] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda4");
            starTextureBuffer[4] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda5");
            starTextureBuffer[5] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda6");
            starTextureBuffer[6] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda7");
            starTextureBuffer[7] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda8");
            starTextureBuffer[8] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda9");
            starTextureBuffer[9] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda10");
            starTextureBuffer[10] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda11");
            starTextureBuffer[11] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda12");
            starTextureBuffer[12] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda13");
            starTextureBuffer[13] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda14");
            starTextureBuffer[14] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda15");
            starTextureBuffer[15] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda16");
            starTextureBuffer[16] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda17");
            starTextureBuffer[17] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda18");
            starTextureBuffer[18] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda19");
            starTextureBuffer[19] = contentM.Load<Texture2D>("Textures\\Other\\Gwiazda20");

            playerBuffer = new Texture2D[20];
            playerBuffer[0] = contentM.Load<Texture2D>("Textures\\Player\\samo1");
            playerBuffer[1] = contentM.Load<Texture2D>("Textures\\Player\\samo2");
            playerBuffer[2] = contentM.Load<Texture2D>("Textures\\Player\\samo3");
            playerBuffer[3] = contentM.Load<Texture2D>("Textures\\Player\\samo4");
            playerBuffer[4] = contentM.Load<Texture2D>("Textures\\Player\\samo5");
            playerBuffer[5] = contentM.Load<Texture2D>("Textures\\Player\\samo6");
            playerBuffer[6] = contentM.Load<Texture2D>("Textures\\Player\\samo7");
            playerBuffer[7] = contentM.Load<Texture2D>("Textures\\Player\\samo8");
            playerBuffer[8] = contentM.Load<Texture2D>("Textures\\Player\\samo9");
            playerBuffer[9] = contentM.Load<Texture2D>("Textures\\Player\\samo10");
            playerBuffer[10] = contentM.Load<Texture2D>("Textures\\Player\\samo11");
            playerBuffer[11] = contentM.Load<Texture2D>("Textures\\Player\\samo12");
            playerBuffer[12] = contentM.Load<Texture2D>("Textures\\Player\\samo13");
            playerBuffer[13] = contentM.Load<Texture2D>("Textures\\Player\\samo14");
            playerBuffer[14] = contentM.Load<Texture2D>("Textures\\Player\\samo15");
            playerBuffer[15] = contentM.Load<Texture2D>("Textures\\Player\\samo16");
            playerBuffer[16] = contentM.Load<Texture2D>("Textures\\Player\\samo17");
            playerBuffer[17] = contentM.Load<Texture2D>("Textures\\Player\\samo18");
            playerBuffer[18] = contentM.Load<Texture2D>("Textures\\Player\\samo19");
            playerBuffer[19] = contentM.Load<Texture2D>("Textures\\Player\\samo20");
        }
    }
}
