// Stand-in for the phone's on-screen keyboard dialog (XNA 4's GamerServices Guide), which MonoGame does not have.
// It works as a player at a terminal would use it: the title and the description are shown on the console and one
// line is read from standard input. The line is the typed text; an empty line gives the default text (the phone's
// box comes filled with it); no line at all (input closed) gives null, as a cancelled dialog does.
using System;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            return Task.Run(() =>
            {
                Console.WriteLine(title);
                Console.Write(description + " [" + defaultText + "]: ");
                string line = Console.ReadLine();
                return line == "" ? defaultText : line;
            });
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }
    }
}
