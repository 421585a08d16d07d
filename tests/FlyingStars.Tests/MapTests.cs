/*
 * Tests the map types without a running game. All three region maps must give every region a
 * collision size equal to the tile size chosen by TSize. A RegionMapXML must come back unchanged
 * through XmlSerializer.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MapScreen;
using Xunit;

namespace FlyingStars.Tests
{
    public class MapTests
    {
        [Theory]
        [InlineData(RegionMap.TSize.x16, 16)]
        [InlineData(RegionMap.TSize.x32, 32)]
        [InlineData(RegionMap.TSize.x64, 64)]
        [InlineData(RegionMap.TSize.x128, 128)]
        public void EveryRegionGetsTheCollisionSizeOfItsTiles(RegionMap.TSize tSize, int size)
        {
            var map = new RegionMap(3, 2, tSize, 1, "map");
            // Both constructors take 3 and 2, and the air show map takes 2 and 3. Each map has six
            // regions, eighteen in total.
            var xml = new RegionMapXML(3, 2, tSize, 1, "map", Weather.None, WeatherTarget.Center, "", 0, 0, RegionMap.Scrolling.Fixed, "");
            var airShow = new AirShowRegionMap(tSize, 2, 3);

            // The first and last maps' tRegion are enumerated through Cast, while RegionMapXML's
            // gives typed regions directly.
            var sizes = map.tRegion.Cast<Region>().Select(r => (r.collisionSizeX, r.collisionSizeY))
                .Concat(xml.tRegion.Select(r => (r.collisionSizeX, r.collisionSizeY)))
                .Concat(airShow.tRegion.Cast<AirShowRegion>().Select(r => (r.collisionSizeX, r.collisionSizeY)));
            Assert.Equal(Enumerable.Repeat((size, size), 18), sizes);
            // The two-index indexers reach the same regions.
            Assert.Equal(size, map[1, 2].collisionSizeX);
            Assert.Equal(size, airShow[1, 2].collisionSizeY);
        }

        [Fact]
        public void ARegionMapXmlSurvivesAnXmlRoundTripWithItsRegions()
        {
            var map = new RegionMapXML(2, 2, RegionMap.TSize.x64, 7, "Hills", Weather.Snow, WeatherTarget.Left, "tlo1", 800, 480, RegionMap.Scrolling.None, "song");
            // The XML map takes a single index. With 2 by 2 regions, 3 is the last of four.
            map[3].fieldType = FieldType.Barricade;
            map[3].textureName = "wall";
            map[3].chara.charPositionX = 12;

            var serializer = new XmlSerializer(typeof(RegionMapXML));
            var text = new StringWriter();
            serializer.Serialize(text, map);
            var read = (RegionMapXML)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(("Hills", 7, Weather.Snow, WeatherTarget.Left, "tlo1", 800, 480, RegionMap.Scrolling.None, "song", 2, 2, RegionMap.TSize.x64),
                (read.levelName, read.levelID, read.weather, read.weatherTarget, read.bgName, read.bgWidth, read.bgHeight, read.scrolling, read.songName, read.collumns, read.rows, read.tSize));
            Assert.Equal(4, read.tRegion.Length);
            // The changed region keeps its field type, texture, character position and the 64 from
            // x64.
            Assert.Equal((FieldType.Barricade, "wall", 12, 64), (read[3].fieldType, read[3].textureName, read[3].chara.charPositionX, read[3].collisionSizeX));
            // An untouched region comes back with its starting values: Netural, an empty texture,
            // dmgDeal 1 and health 2.
            Assert.Equal((FieldType.Netural, "", 1, 2, 64), (read[0].fieldType, read[0].textureName, read[0].dmgDeal, read[0].health, read[0].collisionSizeY));
        }
    }
}
