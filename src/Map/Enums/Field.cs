/*
 * Byte-backed enums for map weather, the side that weather targets, and each field's tile kind,
 * with every name pinned to an explicit byte value.
 */
namespace MapScreen
{
    public enum Weather : byte
    {
        None = 0,
        Rain = 1,
        Snow = 2
    }
    public enum WeatherTarget : byte
    {
        Center = 0,
        Left = 1,
        Right = 2
    }
    public enum FieldType : byte
    {
        Netural = 0,
        CenterPlatform = 1,
        LeftPlatform = 2,
        RightPlatform = 3,
        WaterPlatform = 4,
        Death = 5,
        JumpCenterPlatform = 6,
        JumpLeftPlatform = 7,
        JumpRightPlatform = 8,
        Barricade = 9,
    }
}
