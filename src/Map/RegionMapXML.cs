/*
 * Holds the same level data as RegionMap but keeps the regions in a one-dimensional array of rows
 * times collumns entries. The full constructor copies every level setting from its arguments,
 * allocates the array and fills it through Initialize, while the parameterless one leaves all
 * members at type defaults.
 */
namespace MapScreen
{
    #region CLASS REGIONMAPXML
    public class RegionMapXML
    {
        public Weather weather { get; set; }//zmienna sterująca efektem. Wartości przyps np Sun;
        public WeatherTarget weatherTarget { get; set; }//miejsce, w którym wstawimy teksturę SCREEN,BACKGROUND,GROUND
        public int levelID { get; set; }
        public string levelName { get; set; }
        public string bgName { get; set; }
        public int bgWidth { get; set; }
        public int bgHeight { get; set; }
        public RegionMap.Scrolling scrolling { get; set; }
        public int collumns { get; set; }
        public int rows { get; set; }
        public RegionMap.TSize tSize { get; set; }
        public string songName { get; set; }
        /// <summary>
        /// Length rows*collumns; for example 8 rows and 10 columns give 80 entries, indices 0 to
        /// 79.
        /// </summary>
        public Region[] tRegion; //declaration this matrix is in constructor

        /// <summary>
        /// Takes a single flat index; the parameter name hides the collumns property, and an index
        /// outside the array throws IndexOutOfRangeException.
        /// </summary>
        public Region this[int collumns]//metoda umozliwia odwolanie formy this.tRegion[collumns];
        {
            get { return tRegion[collumns]; }
            set { tRegion[collumns] = value; }
        }
        #region CONSTRUCTOR
        public RegionMapXML()
        {

        }
        public RegionMapXML(int collumns, int rows,RegionMap.TSize tsize,int levelID,string levelName,Weather weather,
            WeatherTarget weatherTarget,string bgName,int bgWidth,int bgHeight,RegionMap.Scrolling scrolling,string songName)
        {
            this.levelID = levelID;
            this.levelName = levelName;
            this.collumns = collumns;
            this.rows = rows;
            this.tSize = tsize;
            this.weather = weather;
            this.weatherTarget = weatherTarget;
            this.bgName = bgName;
            this.bgWidth = bgWidth;
            this.bgHeight = bgHeight;
            this.scrolling = scrolling;
            this.songName = songName;
            // Allocated after rows and collumns are stored, since its length is their product.
            this.tRegion = new Region[this.rows*this.collumns];
            Initialize();
        }
       /// <summary>
       /// Private, so only the full constructor fills the array; each entry gets a new
       /// Region(false) with the same square sizes as in RegionMap, from 16 pixels for x16 to 128
       /// for x128.
       /// </summary>
       private void Initialize()
        {
            for (int i = 0; i < rows*collumns; i++)
            {
                tRegion[i] = new Region(false);
                switch (tSize)
                {
                    case RegionMap.TSize.x16:
                        {
                            tRegion[i].collisionSizeX = 16;
                            tRegion[i].collisionSizeY = 16;
                            break;
                        }
                    case RegionMap.TSize.x32:
                        {
                            tRegion[i].collisionSizeX = 32;
                            tRegion[i].collisionSizeY = 32;
                            break;
                        }
                    case RegionMap.TSize.x64:
                        {
                            tRegion[i].collisionSizeX = 64;
                            tRegion[i].collisionSizeY = 64;
                            break;
                        }
                    case RegionMap.TSize.x128:
                        {
                            tRegion[i].collisionSizeX = 128;
                            tRegion[i].collisionSizeY = 128;
                            break;
                        }
                }
            }
        }
        #endregion
    }
    #endregion
}
