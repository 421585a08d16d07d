/*
 * Holds a power-up's placement and texture settings; the constructor sets empty names, position
 * 0,0, zero size and rotation, no texture loaded and no flying. powSize is a public field, not a
 * property.
 */
using Microsoft.Xna.Framework;

namespace MapScreen
{
    public class PowerUp
    {
        public float rotation { get; set; }
        public bool textureLoaded { get; set; }
        public string assistPowerUpName { get; set; }
        public int powPositionX { get; set; }
        public int powPositionY { get; set; }
        public string powTextureName { get; set; }
        public Vector2 powSize;
        public bool powCanFly { get; set; }

        public PowerUp()
        {
            assistPowerUpName = "";
            powPositionX = 0;
            powPositionY = 0;
            powTextureName = "";
            textureLoaded = false;
            powSize = Vector2.Zero;
            powCanFly = false;
            rotation = 0;
        }
    }
}
