/*
 * Each test gets a fresh Engine and a known score table, and everything it changes is put back
 * afterwards. GameFixture runs one Game1 for one frame. The collection shares that Game1 with
 * every GameTestBase test. GameTestBase keeps the player's score file, writes the default records
 * and starts a new Engine the way Game1 does. It reads private fields by reflection and gives
 * helpers that feed taps, frame times, the Back key and typed lines. Dispose clears the typed
 * input and the exit flag, then restores the old score file or removes the store.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using EvsaTo;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlyingStars.Tests
{
    /// <summary>One Game1, run for a frame (under Xvfb), gives the tests its GraphicsDevice, services and content.</summary>
    public class GameFixture : IDisposable
    {
        public Game1 Game = new Game1();

        public GameFixture()
        {
            // An empty reader makes Console.ReadLine return null, so a keyboard dialog opened
            // during the first frame acts as cancelled instead of waiting on the terminal.
            Console.SetIn(new StringReader(""));
            Game.RunOneFrame();
        }

        public void Dispose() => Game.Dispose();
    }

    /// <summary>
    /// All tests in this collection share one GameFixture. Parallel runs are off for the assembly,
    /// so only one test at a time drives the shared Game, the static Keyboard list and the isolated
    /// store.
    /// </summary>
    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }

    /// <summary>An Engine started as Game1 starts it, and the player's means: taps, time, the Back key and the store.</summary>
    public abstract class GameTestBase : IDisposable
    {
        const string ScoreFile = "FlyingStars/score.txt";
        static readonly IsolatedStorageFile Store = IsolatedStorageFile.GetUserStoreForApplication();
        /// <summary>
        /// Holds the score file as it was before the test. Null means no file existed, and Dispose
        /// then deletes the store instead of writing it back.
        /// </summary>
        readonly string savedScores;
        protected readonly Game1 game;
        protected readonly Engine engine;
        protected readonly SceneManager scene;
        protected readonly ObjectManager objects;

        protected GameTestBase(GameFixture fixture)
        {
            game = fixture.Game;
            savedScores = Store.FileExists(ScoreFile) ? ReadScores() : null;
            // The defaults must be written before the Engine is built, because the Engine reads
            // the store when it is constructed.
            WriteScores(string.Join(Environment.NewLine, DefaultRecords) + Environment.NewLine);
            engine = new Engine(game);
            engine.Run();
            scene = Private<SceneManager>(engine, "sceneManager");
            objects = Private<ObjectManager>(engine, "objectManager");
        }

        public void Dispose()
        {
            // Text queued by Type and never read must not reach the next test's dialog. The exit
            // flag is cleared so the shared Game does not end.
            Console.SetIn(new StringReader(""));
            Exiting = false;
            if (savedScores != null) WriteScores(savedScores);
            else DeleteStore();
        }

        protected static T Private<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        protected LevelMenu Menu => (LevelMenu)scene.mainMenu;
        protected NormalLevel Level => (NormalLevel)scene.currentLevel;
        /// <summary>Set by Game.Exit(): the game ends at the end of its frame.</summary>
        protected bool Exiting
        {
            get => (bool)ShouldExit.GetValue(game);
            set => ShouldExit.SetValue(game, value);
        }

        /// <summary>
        /// The field is looked up on the base Game type because GetField does not return private
        /// fields that a base class declares.
        /// </summary>
        static readonly FieldInfo ShouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Only the elapsed time matters here: Step(100) gives one 100 ms frame with a total time
        /// of zero.
        /// </summary>
        protected static GameTime Step(int milliseconds) => new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds));

        protected static TouchCollection Touch(int x, int y, TouchLocationState state = TouchLocationState.Pressed) =>
            new TouchCollection(new[] { new TouchLocation(1, state, new Vector2(x, y)) });

        protected static readonly TouchCollection NoTouch = new TouchCollection(new TouchLocation[0]);

        /// <summary>
        /// Calls the menu's Input directly, without an engine update. The current collection holds
        /// one Pressed touch, the second collection is empty, and the button is Released.
        /// </summary>
        protected void TapMenu(int x, int y) => Menu.Input(scene, objects, Touch(x, y), NoTouch, ButtonState.Released);

        protected void TapHud(int x, int y) => objects.playerHud.Input(scene, objects, Touch(x, y), NoTouch, ButtonState.Released);

        /// <summary>The phone's Back key (Escape on the desktop) held for one engine update.</summary>
        protected void PressBack()
        {
            // Keyboard.GetState reads this private static list, so adding Escape makes the GamePad
            // Back button report Pressed on the next update.
            var keys = (System.Collections.Generic.List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            keys.Add(Keys.Escape);
            engine.Update(Step(0));
            keys.Remove(Keys.Escape);
            // The second update lets GamePad see Escape as up. Without it, its remembered state
            // would stay down, and a later PressBack would not count as a new press.
            engine.Update(Step(0));
        }

        protected void Type(string input) => Console.SetIn(new StringReader(input));

        protected static string ReadScores()
        {
            using (var reader = new StreamReader(new IsolatedStorageFileStream(ScoreFile, FileMode.Open, Store)))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Empty entries are dropped, so the file's trailing newline does not add an empty record.
        /// </summary>
        protected static string[] Records() => ReadScores().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

        protected static void WriteScores(string text)
        {
            // The directory must exist before the file is created. FileMode.Create replaces any
            // earlier content.
            Store.CreateDirectory("FlyingStars");
            using (var writer = new StreamWriter(new IsolatedStorageFileStream(ScoreFile, FileMode.Create, Store)))
                writer.Write(text);
        }

        protected static void DeleteScoreFile()
        {
            if (Store.FileExists(ScoreFile)) Store.DeleteFile(ScoreFile);
        }

        protected static void DeleteStore()
        {
            DeleteScoreFile();
            if (Store.DirectoryExists("FlyingStars")) Store.DeleteDirectory("FlyingStars");
        }

        /// <summary>
        /// Eight records, each written as name.score, ordered from the highest score to the lowest.
        /// </summary>
        protected static readonly string[] DefaultRecords =
            { "Jacek.6700", "Smith.5400", "Ala.4300", "Dimitri.4200", "James.3150", "Placek.2100", "Pascal.1700", "Nero.1100" };
    }
}
