using Xunit;

namespace Slp.Tests
{
	public class BuildTests
	{
		[Fact]
		public void ClientAssemblyLoads()
		{
			Assert.NotNull(System.Reflection.Assembly.Load("SlpClientTools"));
		}
	}
}
