using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PolyWobble.Tests
{
    [Collection("game")]
    public class StartAndMenuTests
    {
        readonly GameDriver game;

        public StartAndMenuTests(GameDriver game) { this.game = game; }

        [Fact]
        public void SplashGoesToTheMainMenuInKeyboardAndMouseMode()
        {
            game.ToMainMenu();
            Assert.Equal(GameDriver.Screen("cMainMenu"), game.Top);
            Assert.False(Inputs.gamePadConnected);
        }

        [Fact]
        public void MainMenuChoiceOpensFlatlands()
        {
            game.ToMainMenu();
            game.SelectAndPress("mMainMenu", "Flatlands");
            game.Until(() => Global.currentLevel is Level1);
            Assert.Equal(GameDriver.Screen("cLevel1"), game.Top);
            Assert.Equal(1, Global.LevelInx);
        }
    }
}
