/*
 * Holds one region's settings: field type, background decoration, a character, a collision box and
 * an association name, defaulting to empty strings, a neutral field and a new character; the
 * collision size stays 0 until set.
 */
namespace MapScreen
{
    public class AirShowRegion
    {
        public FieldType fieldType { get; set; }
        public string decorationBack { get; set; }
        public Chara chara { get; set; }
        public int collisionPositionX { get; set; }
        public int collisionPositionY { get; set; }
        public int collisionSizeX { get; set; }
        public int collisionSizeY { get; set; }
        public string associationName { get; set; }

        public AirShowRegion()
        {
            associationName = "";
            fieldType = FieldType.Netural;
            collisionPositionX = 0;
            collisionPositionY = 0;
            chara = new Chara();
            decorationBack = "";
        }
    }
}
