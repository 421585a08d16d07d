/*
 * Holds a monster's placement and texture settings; the constructor sets empty names, position
 * 0,0, zero size and rotation, no texture loaded and a monster that cannot fly. monstSize is a
 * public field, not a property.
 */
using Microsoft.Xna.Framework;

namespace MapScreen
{
    public class Monster
    {
        public float rotation { get; set; }
        public bool textureLoaded { get; set; }
        public string assistMonsterName { get; set; }
        public int monstPositionX { get; set; }
        public int monstPositionY { get; set; }
        public string monstTextureName { get; set; }
        public Vector2 monstSize;
        public bool monstCanFly { get; set; }

        public Monster()
        {
            assistMonsterName = "";
            monstPositionX = 0;
            monstPositionY = 0;
            monstTextureName = "";
            textureLoaded = false;
            monstSize = Vector2.Zero;
            monstCanFly = false;
            rotation = 0;
        }
    }
}
