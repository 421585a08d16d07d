// Stand-in for the phone's touch screen (XNA 4's TouchPanel), which MonoGame's desktop build never reports.
// The left mouse button is the one finger, in window pixels: Pressed on the first frame that it is down,
// Moved while it stays down, Released on the one frame when it is let go, and no touch otherwise.
namespace Microsoft.Xna.Framework.Input.Touch
{
    public static class TouchPanel
    {
        static bool down;

        public static TouchCollection GetState()
        {
            MouseState mouse = Mouse.GetState();
            bool wasDown = down;
            down = mouse.LeftButton == ButtonState.Pressed;
            if (!down && !wasDown) return new TouchCollection(new TouchLocation[0]);
            TouchLocationState state = !wasDown ? TouchLocationState.Pressed : down ? TouchLocationState.Moved : TouchLocationState.Released;
            return new TouchCollection(new[] { new TouchLocation(1, state, new Vector2(mouse.X, mouse.Y)) });
        }
    }
}
