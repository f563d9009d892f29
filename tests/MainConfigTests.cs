/*
 * Checks that deleting by name removes only the earliest of the configurations with that name, and
 * that the change is stored, by reading it back through a fresh instance.
 */
using Xunit;

namespace dotSqlCopy.Tests
{
	public class MainConfigTests : InWorkingDirectory
	{
		[Fact]
		public void DelConfigRemovesTheFirstConfigurationOfThatNameFromTheFile()
		{
			MainConfig configs = new MainConfig();
			configs.AddConfig("recette", "s1", "b1", "u1", "p1", "s2", "b2", "u2", "p2");
			configs.AddConfig("prod", "S1", "B1", "U1", "P1", "S2", "B2", "U2", "P2");
			configs.AddConfig("recette", "s3", "b3", "u3", "p3", "s4", "b4", "u4", "p4");

			configs.DelConfig("recette");

			MainConfig reloaded = new MainConfig();
			Assert.Equal(2, reloaded.GetConfigs().Rows.Count);
			// The later "recette" (s3) is the one left, so the lookup returns it.
			Assert.Equal("s3", reloaded.GetConfig("recette")["fromServer"]);
			Assert.NotNull(reloaded.GetConfig("prod"));
			Assert.Null(reloaded.GetConfig("absente"));
		}
	}
}
