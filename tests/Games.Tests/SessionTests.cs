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
			CSLoginBySDK login = Game.Sent<CSLoginBySDK>();
			Assert.Equal("1000008", login.Channel);
			Assert.Contains("\"PlayerId\":\"player1\"", login.PlatformParam);
			CSCreateRole create = Game.Sent<CSCreateRole>();
			Assert.Equal("Tester", Common.ConvertEx.UTF8ToStr(create.Name));
			Game.Sent<CSGetBaseData>();
			Assert.True(UILogic.UIManager.Instance.IsShow(UILogic.UIType.Main));
			Assert.Equal("Commander", UILogic.UIManager.Instance.MainUI.mNameLabel.text);
		}
	}
}
