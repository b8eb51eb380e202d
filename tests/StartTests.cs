/*
 * Loads scene 0 and checks its state stays START until roughly three seconds pass.
 */
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashTurnsToMenuAfterThreeSeconds()
	{
		Host.Load(0);
		Host.Run(2.9f);
		Assert.Equal(GameManager.MainStates.START, State);
		Host.Run(0.2f);
		Assert.Equal(GameManager.MainStates.MENU, State);
	}
}
