/*
 * Boots the game, checks that it logs in through the SDK with the expected channel and player and
 * creates a role named "Tester", then checks that it reaches the game state showing "Commander".
 */
using packet;
using Xunit;

namespace Games.Tests
{
	public class SessionTests
	{
		[Fact]
		public void LoginThroughTheSdkAndCreateACommander()
		{
			Game.Boot();
			// FirstSent is used to pick the first message of each type sent so far, so all three
			// messages are expected during Game.Boot alone.
			CSLoginBySDK login = Game.FirstSent<CSLoginBySDK>();
			Assert.Equal("1000008", login.Channel);
			Assert.Contains("\"PlayerId\":\"player1\"", login.PlatformParam);
			CSCreateRole create = Game.FirstSent<CSCreateRole>();
			Assert.Equal("Tester", Common.ConvertEx.UTF8ToStr(create.Name));
			Game.FirstSent<CSGetBaseData>();
			Assert.Equal(GameState.StateType.Game, GameState.GameStateManager.Instance.CurrState);
			Assert.Equal("Commander", UILogic.UIManager.Instance.MainUI.mNameLabel.text);
		}
	}
}
