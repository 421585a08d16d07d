// Stand-in for the phone's Back key (XNA 4's GamePad.GetState(PlayerIndex.One).Buttons.Back), which MonoGame's
// desktop build has only with a game controller. The Escape key is Back: Pressed on the one frame in which it goes
// down, as the phone reports one press per press, and Released otherwise.
namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        static bool down;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            bool wasDown = down;
            down = Keyboard.GetState().IsKeyDown(Keys.Escape);
            return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(down && !wasDown ? Buttons.Back : 0), new GamePadDPad());
        }
    }
}
