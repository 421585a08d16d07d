/*
 * Builds a grid map from the command-line sizes, turns its last tile into a barricade, writes the
 * map to an XML file with XmlSerializer and reads it back, then prints the read copy row by row.
 * It ends by printing the collision box of the bottom-right tile for two other map types built
 * with the same size.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using MapScreen;

namespace MapExample
{
    /// <summary>
    /// Builds a level map, saves it as XML and reads it back: MapExample collumns rows tileSize file (e.g. 4 3 x32 map.xml).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // args needs at least four entries: a missing one throws IndexOutOfRangeException, and
            // a non-number throws FormatException.
            int collumns = int.Parse(args[0]), rows = int.Parse(args[1]);
            RegionMap.TSize tSize = Enum.Parse<RegionMap.TSize>(args[2]);

            RegionMapXML map = new RegionMapXML(collumns, rows, tSize, 1, "Example", Weather.Rain, WeatherTarget.Center,
                "tlo1", 800, 480, RegionMap.Scrolling.Fixed, "");
            // Regions are read in row-major order, the same order the print loop uses, so 4
            // columns and 3 rows give index 11, the bottom-right tile.
            Region last = map[rows * collumns - 1];
            last.fieldType = FieldType.Barricade;
            last.textureName = "wall";

            XmlSerializer serializer = new XmlSerializer(typeof(RegionMapXML));
            using (FileStream file = File.Create(args[3]))
                serializer.Serialize(file, map);
            RegionMapXML read;
            using (FileStream file = File.OpenRead(args[3]))
                read = (RegionMapXML)serializer.Deserialize(file);

            Console.WriteLine("{0}: level {1} '{2}', {3}x{4} tiles of {5}, weather {6}, background {7}", args[3],
                read.levelID, read.levelName, read.collumns, read.rows, read.tSize, read.weather, read.bgName);
            for (int i = 0; i < read.rows; i++)
            {
                for (int j = 0; j < read.collumns; j++)
                {
                    Region region = read[i * read.collumns + j];
                    // Each cell is padded to 12 characters and left-aligned so the columns line
                    // up. The texture name is added in parentheses only when it is not empty.
                    Console.Write("{0,-12}", region.fieldType + (region.textureName != "" ? "(" + region.textureName + ")" : ""));
                }
                Console.WriteLine();
            }

            Region region2D = new RegionMap(collumns, rows, tSize, 1, "Example")[rows - 1, collumns - 1];
            // This constructor takes rows before columns, unlike RegionMap, but both indexers take
            // the row first and then the column.
            AirShowRegion airShowRegion = new AirShowRegionMap(tSize, rows, collumns)[rows - 1, collumns - 1];
            Console.WriteLine("Region [{0},{1}] collision box: RegionMap {2},{3} {4}x{5}, AirShowRegionMap {6},{7} {8}x{9}", rows - 1, collumns - 1,
                region2D.collisionPositionX, region2D.collisionPositionY, region2D.collisionSizeX, region2D.collisionSizeY,
                airShowRegion.collisionPositionX, airShowRegion.collisionPositionY, airShowRegion.collisionSizeX, airShowRegion.collisionSizeY);
        }
    }
}
