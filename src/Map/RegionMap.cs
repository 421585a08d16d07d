/*
 * Defines the data for a tile map: Chara and Region describe what sits in one tile, and RegionMap
 * holds a rows-by-columns grid of Region objects plus level-wide settings such as background,
 * song, weather and tile size. The full RegionMap constructor stores the sizes, allocates the grid
 * and calls Initialize, which fills every cell with a new Region(false) and sets its collision
 * size from the tile size. The parameterless constructors leave everything at type defaults, so
 * whoever builds objects that way must fill in the fields.
 */
using Microsoft.Xna.Framework;

namespace MapScreen
{
    #region  CLASS CHARA
    public class Chara
    {
        public float rotation { get; set; }//obrut tekstury w radianach
        public bool textureLoaded { get; set; }
        public bool characterType { get; set; }
        public string assistCharacterName { get; set; }
        public int charPositionX { get; set; }//wspolrzedna X wierzcholka kwadratu, w ktorym jest wstawiona tekstura postaci
        public int charPositionY { get; set; }//wspolrzedna Y wierzcholka kwadratu, w ktorym jest wstawiona tekstura postaci
        public string charTextureName { get; set; }
        public bool charCanFly { get; set; }
        /// <summary>
        /// A public field, unlike the properties around it; it starts at zero.
        /// </summary>
        public Vector2 charSize;


        public Chara()
        {
            characterType = false;
            assistCharacterName = "";
            charPositionX = 0;
            charPositionY = 0;
            charTextureName = "";
            // A character can fly by default, while Monster and PowerUp default to not flying.
            charCanFly = true;
            textureLoaded = false;
            charSize = Vector2.Zero;
            rotation = 0;
        }

    }
    #endregion

    #region CLASS REGION
    public class Region
    {
        public string associationName { get; set; }
        public string textureName { get; set; }
        public bool textureLoaded { get; set; }
        public string tillTextureName { get; set; }
        public bool tillTextureLoaded { get; set; }
        public string soundEffectName { get; set; }
        public bool soundEffectLoaded { get; set; }
        public FieldType fieldType { get; set; }
        public int dmgDeal { get; set; }
        public bool activ { get; set; }
        public int aRow { get; set; }  //zmienne przechowujace miejsce w tablicy 2D
        public int aColumn { get; set; }
        public int health { get; set; }
        public string message { get; set; }
        public bool loopMessage { get; set; }
        public bool messageActivate { get; set; }
        public string decorationBack { get; set; }
        public bool decorationBackLoad { get; set; }
        public bool mineField { get; set; }//bool pozwalajacy na wprowadzanie zmian na mapie
        public Chara chara { get; set; }
        public Monster monster { get; set; }
        public PowerUp powerUp { get; set; }
        public bool tillFirstPlane { get; set; }
        public bool soundPlay { get; set; }
        public bool soundLoop { get; set; }

        public int collisionPositionX { get; set; }
        public int collisionPositionY { get; set; }
        public int collisionSizeX { get; set; }
        public int collisionSizeY { get; set; }

        /// <summary>
        /// Leaves every property at its type default: strings and the Chara, Monster and PowerUp
        /// references null, numbers zero and flags false.
        /// </summary>
        public Region()
        {

        }
        /// <summary>
        /// Builds a fully set region: empty strings, neutral field, dmgDeal 1, health 2 and new
        /// Chara, Monster and PowerUp objects; the collision size stays 0 here and is set by the
        /// map's Initialize.
        /// </summary>
        public Region(bool mineField)
        {
            this.associationName = "";
            this.textureName = "";
            this.tillTextureName = "";
            this.fieldType = FieldType.Netural;
            this.soundEffectName = "";
            this.tillFirstPlane = false;
            this.soundPlay = false;
            this.soundLoop = false;
            this.message = "";
            this.loopMessage = false;
            this.messageActivate = false;
            this.dmgDeal = 1;
            this.activ = false;
            this.aRow = 0;
            this.health = 2;
            this.aColumn = 0;
            this.collisionPositionX = 0;
            this.collisionPositionY = 0;
            this.chara = new Chara();
            this.monster = new Monster();
            this.powerUp = new PowerUp();
            this.textureLoaded = false;
            this.tillTextureLoaded = false;
            this.soundEffectLoaded = false;
            this.decorationBack = "";
            this.decorationBackLoad = false;

            this.mineField = mineField;
        }
    }

    #endregion

    #region CLASS REGIONMAP
    public class RegionMap
    {
        #region ENUM
        //kazda z enum jest używana na poczatku przy generowaniu macierzy obiektów Region,
        //jako statyczny rodzaj terenu

        public enum Scrolling : byte 
        { 
            None,Fixed
        } 

        /// <summary>
        /// Underlying values 0 to 3; Initialize maps them to square tiles of 16, 32, 64 and 128
        /// pixels.
        /// </summary>
        public enum TSize : byte 
        {
            x16 , x32, x64, x128
        } //size tiles
        #endregion
        public Weather weather { get; set; }//zmienna sterująca efektem. Wartości przyps np Sun;
        public WeatherTarget weatherTarget { get; set; }//miejsce, w którym wstawimy teksturę SCREEN,BACKGROUND,GROUND
        public int levelID { get; set; }
        public string levelName { get; set; }
        public string bgName { get; set; }
        public bool bgLoaded { get; set; }
        public int bgWidth { get; set; }
        public int bgHeight { get; set; }
        public Scrolling scrolling { get; set; }
        /// <summary>
        /// Read by Initialize; changing them after construction does not resize tRegion.
        /// </summary>
        public int collumns { get; set; }
        public int rows { get; set; }
        public TSize tSize { get; set; }

        public string songName { get; set; }
        public bool songLoaded { get; set; }

        /// <summary>
        /// Indexed as [row, column]; stays null until the full constructor or a caller assigns it.
        /// </summary>
        public Region[,] tRegion; //declaration this matrix is in constructor
   
        /// <summary>
        /// The parameter names hide the rows and collumns properties, so inside the accessors they
        /// are indices, not the map size; an index out of range throws IndexOutOfRangeException.
        /// </summary>
        public Region this[int rows, int collumns]//metoda umozliwia odwolanie formy this.tRegion[rows, collumns];
        {
            get { return tRegion[rows, collumns]; }
            set { tRegion[rows, collumns] = value; }
        }
        #region CONSTRUCTOR
        public RegionMap()
        {

        }
        /// <summary>
        /// Takes columns before rows but allocates the grid as [rows, collumns]; for example (10,
        /// 8, TSize.x32, ...) gives 8 rows by 10 columns, 80 regions of 32 by 32.
        /// </summary>
        public RegionMap(int collumns, int rows,TSize tsize,int levelID,string levelName)
        {
            tSize = tsize;
            scrolling = Scrolling.Fixed;
            bgName = "";
            bgWidth = 0;
            bgHeight = 0;
            this.collumns = collumns;
            this.rows = rows;
            this.songName = "";
            this.tRegion = new Region[rows, collumns];
            this.levelID = levelID;
            this.levelName = levelName;
            // Called after tSize, rows, collumns and tRegion are set, since Initialize reads all
            // four; weather and the loaded flags are set afterwards and do not affect it.
            Initialize();
            this.weather = Weather.None;
            this.weatherTarget = WeatherTarget.Center;
            this.bgLoaded = false;
            this.songLoaded = false;
        }
        /// <summary>
        /// Replaces every cell with a new region, discarding any already there; collision positions
        /// stay 0, so only the size reflects the tile grid.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < collumns; j++)
                {
                    tRegion[i, j] = new Region(false);
                    switch (tSize)
                    {
                        case TSize.x16:
                            {
                                tRegion[i, j].collisionSizeX = 16;
                                tRegion[i, j].collisionSizeY = 16;
                                break;
                            }
                        case TSize.x32:
                            {
                                tRegion[i, j].collisionSizeX = 32;
                                tRegion[i, j].collisionSizeY = 32;
                                break;
                            }
                        case TSize.x64:
                            {
                                tRegion[i, j].collisionSizeX = 64;
                                tRegion[i, j].collisionSizeY = 64;
                                break;
                            }
                        case TSize.x128:
                            {
                                tRegion[i, j].collisionSizeX = 128;
                                tRegion[i, j].collisionSizeY = 128;
                                break;
                            }
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
