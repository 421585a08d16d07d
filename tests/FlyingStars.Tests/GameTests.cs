/*
 * The game is played through its own inputs. The tests tap the menu and the HUD, step the engine
 * with set frame times, and press Back. They force states such as score, EndGame or the plane's
 * position by setting fields directly, then check the engine's state, the level's fields and the
 * score file. Each test starts from the main menu with the eight default records.
 */
using System.Linq;
using EvsaTo;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace FlyingStars.Tests
{
    [Collection("game")]
    public class GameTests : GameTestBase
    {
        public GameTests(GameFixture fixture) : base(fixture) { }

        // The menu's buttons (200x60 placeholders) and the HUD's, by their centres on the 800x480 screen.
        const int ButtonX = 400, StartY = 170, HighY = 280, ExitY = 390, BackY = 430;
        const int HudX = 50, UpY = 330, DownY = 430;

        void StartLevel()
        {
            TapMenu(ButtonX, StartY);
            objects.gamePlayer.position.X = -1000; // out of the stars' way unless a test steers it
        }

        void RunUntil(System.Func<bool> done)
        {
            // At most 1000 frames of 100 ms, which is 100 seconds of game time. The assert fails
            // instead of looping forever if the condition never holds.
            for (int i = 0; i < 1000 && !done(); i++) engine.Update(Step(100));
            Assert.True(done());
        }

        [Fact]
        public void Start_RunsTheMainMenu_AndAFirstRunWritesTheDefaultRecords()
        {
            // Single fails unless Game1's first frame added exactly one Engine to the components.
            Engine started = game.Components.OfType<Engine>().Single();
            Assert.True(started.Enabled && started.Visible);
            Assert.Equal(Engine.GameState.MainMenu, started.gameState);
            Assert.IsType<LevelMenu>(Private<SceneManager>(started, "sceneManager").currentLevel);

            DeleteStore();
            // Building an Engine, without Run, is enough to write the default table into an empty
            // store.
            new Engine(game);
            Assert.Equal(DefaultRecords, Records());
        }

        [Fact]
        public void TheStoreIsKept_AndAMissingScoreFileIsWrittenAgain()
        {
            WriteScores("Kept.9000\n");
            // An existing file is read as it is and not replaced by the defaults.
            new Engine(game);
            Assert.Equal(new[] { "Kept.9000" }, Records());

            DeleteScoreFile();
            new Engine(game);
            Assert.Equal(DefaultRecords, Records());
        }

        [Fact]
        public void HighScores_ShowTheStoredTable_AndBackOrTheBackKeyReturnsToTheMainMenu()
        {
            TapMenu(ButtonX, HighY);
            Assert.Equal(LevelMenu.MenuState.highscore, Menu.menuState);
            engine.Draw(Step(33)); // draws the eight records read from the store

            TapMenu(ButtonX, BackY);
            Assert.Equal(LevelMenu.MenuState.main, Menu.menuState);

            TapMenu(ButtonX, HighY);
            // Back in the high-score view only returns to the main menu. Unlike Back on the main
            // menu, it does not exit the game.
            PressBack();
            Assert.Equal(LevelMenu.MenuState.main, Menu.menuState);
            Assert.False(Exiting);
        }

        [Fact]
        public void TheMenuAnswersOnlyTheFirstFrameOfATouch()
        {
            // A Moved touch on High Scores and a Released touch on Start change nothing.
            Menu.Input(scene, objects, Touch(ButtonX, HighY, TouchLocationState.Moved), NoTouch, ButtonState.Released);
            Menu.Input(scene, objects, Touch(ButtonX, StartY, TouchLocationState.Released), NoTouch, ButtonState.Released);
            Assert.Equal(LevelMenu.MenuState.main, Menu.menuState);
            Assert.Equal(Engine.GameState.MainMenu, engine.gameState);
        }

        [Fact]
        public void Play_StartRunsALevel_TheHudSteers_AndStarsComeFromTheRightAndAreCaught()
        {
            StartLevel();
            Assert.Equal(Engine.GameState.SHOT, engine.gameState);
            Assert.True(Level.Visible && objects.gamePlayer.Visible && objects.playerHud.Visible);

            TapHud(HudX, UpY);
            // Each up tap adds -0.08. The first tap plus four more reach -0.4, and the next four
            // stay clamped there. Then ten of the twelve down taps bring the speed to 0.4, and the
            // last two stay clamped.
            Assert.Equal(-0.08f, objects.gamePlayer.speedY, 5);
            for (int i = 0; i < 20; i++)
            {
                TapHud(HudX, i < 8 ? UpY : DownY);
                Assert.InRange(objects.gamePlayer.speedY, -0.4f, 0.4f);
                if (i == 7) Assert.Equal(-0.4f, objects.gamePlayer.speedY);
            }
            Assert.Equal(0.4f, objects.gamePlayer.speedY);
            // Stopped, so the plane stays where the test puts it.
            objects.gamePlayer.speedY = 0;

            RunUntil(() => Level.compoStar.Count > 0);
            // Stars arrive in a group of four, all starting at x 700 or further right.
            Assert.Equal(4, Level.compoStar.Count);
            Assert.All(Level.compoStar, star => Assert.True(star.position.X >= 700));
            FlyingStar first = Level.compoStar[0];
            float x = first.position.X;
            engine.Update(Step(100));
            Assert.True(first.position.X < x);

            // Put on the first star's height at x 200, so the star flies into the plane as it
            // moves left.
            objects.gamePlayer.position = new Microsoft.Xna.Framework.Vector2(200, first.position.Y);
            RunUntil(() => first.touch);
            Assert.False(first.Visible);
            // One caught star is worth 20 points.
            Assert.Equal(20, Level.score);
        }

        [Fact]
        public void ThePlaneBouncesAtTheTopAndBottomEdges()
        {
            StartLevel();
            objects.gamePlayer.position.Y = 5;
            // At speed -0.4 over 100 ms, the plane would pass the top edge. Instead it stops at 0
            // and turns back at half speed, 0.2.
            objects.gamePlayer.speedY = -0.4f;
            engine.Update(Step(100));
            Assert.Equal(0, objects.gamePlayer.position.Y);
            Assert.Equal(0.2f, objects.gamePlayer.speedY);

            objects.gamePlayer.position.Y = 420;
            objects.gamePlayer.speedY = 0.4f;
            engine.Update(Step(33));
            engine.Update(Step(100));
            // The bottom limit is 430. There the speed flips to -0.2.
            Assert.Equal(430, objects.gamePlayer.position.Y);
            Assert.Equal(-0.2f, objects.gamePlayer.speedY);
        }

        [Fact]
        public void TheHudIgnoresTapsOnceTheLevelHasEnded()
        {
            StartLevel();
            Level.EndGame = true;
            TapHud(HudX, UpY);
            Level.EndGame = false;
            Level.NextLevel = true;
            TapHud(HudX, DownY);
            // Taps on both buttons came while EndGame or NextLevel was set, so the speed is still
            // 0.
            Assert.Equal(0f, objects.gamePlayer.speedY);
        }

        [Fact]
        public void LevelEnd_TooManyStarsMissedLosesAndTheMenuReturnsThreeSecondsLater()
        {
            StartLevel();
            // With the plane out of the way, every star is missed, so the level is lost with a
            // score of 0.
            RunUntil(() => Level.EndGame);
            Assert.Equal(0, Level.score);
            engine.Draw(Step(33)); // the level, its HUD and the lose message

            // 2900 ms is not yet enough. The next 100 ms brings the total to 3000 and returns to
            // the menu.
            engine.Update(Step(2900));
            Assert.Equal(Engine.GameState.SHOT, engine.gameState);
            engine.Update(Step(100));
            Assert.Equal(Engine.GameState.MainMenu, engine.gameState);
            Assert.True(scene.mainMenu.Visible);
            Assert.False(Level.Visible);
            // A score of 0 does not enter the table.
            Assert.Equal(DefaultRecords, Records());
        }

        [Theory]
        [InlineData(2)] // 5% of the 40 stars
        [InlineData(0)]
        public void LevelEnd_FivePercentOrFewerMissedStartsTheNextLevelFasterAfterEightTenthsOfASecond(int missed)
        {
            StartLevel();
            // Waits until the level has released all its stars, then marks every star after the
            // first `missed` as caught.
            RunUntil(() => Level.countStars >= Level.limit);
            foreach (FlyingStar star in Level.compoStar.Skip(missed)) star.touch = true;
            RunUntil(() => Level.NextLevel);
            engine.Draw(Step(33)); // the level, its HUD and the next-level message

            Assert.Equal(2, Level.lv);
            // The message stays up at 700 ms. At 800 ms the next level begins with no stars, a
            // star count of zero and a star speed of 0.5.
            engine.Update(Step(700));
            Assert.True(Level.NextLevel);
            engine.Update(Step(100));
            Assert.False(Level.NextLevel);
            Assert.Empty(Level.compoStar);
            Assert.Equal(0.5f, Level.speedX, 5);
            Assert.Equal(0, Level.countStars);
        }

        void LoseWithScore(int score)
        {
            StartLevel();
            Level.score = score;
            Level.EndGame = true;
            // One 3000 ms frame ends the lost level. That opens the name dialog, which reads the
            // line given by Type.
            engine.Update(Step(3000));
        }

        [Fact]
        public void NewRecord_TheTypedNameCutToSevenCharactersTakesItsRankAndTheRestMoveDown()
        {
            Type("Bartholomew\n");
            LoseWithScore(4350);
            // 4350 falls between Smith.5400 and Ala.4300, so it takes the third place. Nero.1100
            // drops off the end.
            Assert.Equal(new[] { "Jacek.6700", "Smith.5400", "Barthol.4350", "Ala.4300", "Dimitri.4200", "James.3150", "Placek.2100", "Pascal.1700" }, Records());
        }

        [Theory]
        [InlineData("\n", 7000, "inco.7000", 0)] // an empty line gives the default name; above the first record
        [InlineData("Ola\n", 1200, "Ola.1200", 7)] // above the last record only: it alone is replaced
        [InlineData("Jo.Ann\n", 1200, "JoAnn.1200", 7)] // a dot would split the name from the score: it is left out
        public void NewRecord_DefaultNameAndTheFirstAndLastRanks(string typed, int score, string record, int rank)
        {
            Type(typed);
            LoseWithScore(score);
            // The records above the rank, then the new record, then the following records, so the
            // table stays at eight. For rank 7 this is seven defaults plus the new record, and
            // Nero.1100 is dropped.
            var expected = DefaultRecords.Take(rank).Append(record).Concat(DefaultRecords.Skip(rank).Take(7 - rank));
            Assert.Equal(expected, Records());
        }

        [Fact]
        public void NewRecord_ClosedInputLeavesTheTableAsItWas()
        {
            // An empty reader makes ReadLine return null, as a cancelled dialog does. No record is
            // written, but the menu still returns.
            Type("");
            LoseWithScore(9999);
            Assert.Equal(DefaultRecords, Records());
            Assert.Equal(Engine.GameState.MainMenu, engine.gameState);
        }

        [Fact]
        public void Pause_TheBackKeyPausesAndResumesTheSameLevel_AndOnALostLevelRecordsTheResult()
        {
            StartLevel();
            Level.score = 120;
            NormalLevel level = Level;

            // The first Back pauses to the menu with PSHOT and hides the level. The second Back
            // resumes the same level object with its score.
            PressBack();
            Assert.Equal(Engine.GameState.MainMenu, engine.gameState);
            Assert.Equal(SceneManager.Pause.PSHOT, scene.pauseState);
            Assert.True(scene.mainMenu.Visible);
            Assert.False(level.Visible);

            PressBack();
            Assert.False(Exiting);
            Assert.Equal(Engine.GameState.SHOT, engine.gameState);
            Assert.Equal(SceneManager.Pause.None, scene.pauseState);
            Assert.Same(level, Level);
            Assert.Equal(120, Level.score);

            Type("Pauler\n");
            Level.score = 5000;
            Level.EndGame = true;
            // Back on a level whose EndGame is set goes to the menu and saves the result: 5000
            // lands third, between 5400 and 4300.
            PressBack();
            Assert.Equal(Engine.GameState.MainMenu, engine.gameState);
            Assert.Equal("Pauler.5000", Records()[2]);
        }

        [Fact]
        public void Exit_TheExitButtonAndTheBackKeyOnTheMainMenuEndTheGame()
        {
            TapMenu(ButtonX, ExitY);
            Assert.True(Exiting);

            // Cleared first, so the second check shows the effect of Back alone.
            Exiting = false;
            PressBack();
            Assert.True(Exiting);
        }
    }
}
