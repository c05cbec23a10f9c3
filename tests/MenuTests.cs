using UnityEngine;
using Xunit;

// The engine is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void Start_is_ignored_for_8_seconds_then_loads_the_game()
	{
		Program.Boot();
		Program.Line("start");
		Assert.Equal(0, Application.loadedLevel);
		Program.Line("7");
		Program.Line("start");
		Assert.Equal(1, Application.loadedLevel);
	}
}
