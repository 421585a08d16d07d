/*
 * Grid of AirShowRegion cells for one map, with level, background, scrolling and music settings
 * kept as plain properties. The sizing constructor allocates a rows × collumns array, sets empty
 * background and song values, zero background size and Fixed scrolling, then calls Initialize.
 * Initialize gives every cell a square collision size equal to the tile size.
 */
namespace MapScreen{
    public class AirShowRegionMap
    {
        public int levelID { get; set; }
        public string levelName { get; set; }
        public string bgName { get; set; }
        public int bgWidth { get; set; }
        public int bgHeight { get; set; }
        public RegionMap.Scrolling scrolling{ get; set; }
        public int collumns { get; set; }
        public int rows { get; set; }
        public RegionMap.TSize tSize { get; set; }
        public string songName { get; set; }
        public AirShowRegion[,] tRegion;

        /// <summary>
        /// Indexed row first, then column, matching the array layout.
        /// </summary>
        public AirShowRegion this[int rows, int collumns]
        {
            get { return tRegion[rows, collumns]; }
            set { tRegion[rows, collumns] = value; }
        }

        public AirShowRegionMap() { }
        public AirShowRegionMap(RegionMap.TSize tsize, int rows, int collumns)
        {
            tSize = tsize; scrolling = RegionMap.Scrolling.Fixed;
            bgName = ""; bgWidth = 0; bgHeight = 0;
            this.collumns = collumns; this.rows = rows;
            songName = ""; tRegion = new AirShowRegion[rows, collumns];
            this.Initialize();
        }

        //colisons
        public void Initialize()
        {
            // Needs tRegion allocated to at least rows × collumns, and the parameterless
            // constructor leaves it null. Every existing cell is replaced. Example: TSize.x32 on
            // 10 rows and 20 columns yields 200 cells of 32×32. A tSize outside the four cases
            // leaves cells as AirShowRegion creates them.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < collumns; j++)
                {
                    tRegion[i, j] = new AirShowRegion();
                  switch(tSize)
                  {
                  case RegionMap.TSize.x16:
                          tRegion[i, j].collisionSizeX = 16;
                          tRegion[i, j].collisionSizeY = 16;
                          break;
                      case RegionMap.TSize.x32:
                          tRegion[i, j].collisionSizeX = 32;
                          tRegion[i, j].collisionSizeY = 32;
                          break;
                      case RegionMap.TSize.x64:
                          tRegion[i, j].collisionSizeX = 64;
                          tRegion[i, j].collisionSizeY = 64;
                          break;
                      case RegionMap.TSize.x128:
                          tRegion[i, j].collisionSizeX = 128;
                          tRegion[i, j].collisionSizeY = 128;
                          break;
                    
                    }
                }
             }
          }
        }
    }
