/*
 * A new Game starts without engine errors on the main menu, which show lists by its name in
 * brackets.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheGameStartsOnTheMainMenu()
	{
		var game = new Game();
		Assert.Empty(Engine.errors);
		Assert.True(GUIManager.instance.mainMenuPanel.activeInHierarchy);
		Assert.Contains("[" + GUIManager.instance.mainMenuPanel.name + "]", game.Run("show"));
	}
}
