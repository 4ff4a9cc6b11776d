/*
 * Clicks through the main menu with Play.Run, checking the drawn buttons, that the first loads
 * Level-01 and the second quits, and that web and Android draw no quit button.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ButtonsStartTheLevelOrQuit()
	{
		Game.Start();
		Play.Run("click:500,500");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.Equal(new[] { "button: Spiel starten", "button: Spiel beenden" }, GUI.drawn);

		Play.Run("click:60,50");
		Assert.Equal("Level-01", Engine.scene);

		Game.Start();
		Play.Run("click:60,110");
		Assert.True(Application.hasQuit);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsWebPlayer)]
	[InlineData(RuntimePlatform.Android)]
	public void QuitButtonIsNotDrawnOnWebOrMobile(RuntimePlatform platform)
	{
		Application.platform = platform;
		try {
			Game.Start();
			Play.Run("click:60,110");
			Assert.Equal(new[] { "button: Spiel starten" }, GUI.drawn);
			Assert.False(Application.hasQuit);
		}
		finally {
			// Application.platform is static and shared with later tests, so it is reset even when
			// an assertion fails.
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}
}
