using Xunit;

// The start: the player loads the splash and the project's start code fills each scene.
public class StartTests
{
	[Fact]
	public void SplashGivesWayToMainMenu ()
	{
		using (Game g = new Game ().Start ()) {
			Assert.Equal ("Splash", g.Scene);
			g.Wait (5);
			Assert.Equal ("MainMenu", g.Scene);
			Assert.NotNull (g.Find ("playBtn"));
		}
	}
}
