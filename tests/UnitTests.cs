using System;
using Xunit;

// The engine stand-in keeps its state in statics, so tests that run the game must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UnitTests {
	[Fact]
	public void EveryUnitIsAUnitAndTheHeroesAreHeroes() {
		System.Reflection.Assembly scripts = ArchitectAssemblyHelper.getCurentAssembly();
		Assert.Same(typeof(BaseUnit).Assembly, scripts);
		foreach (string unit in new[] { "AirPlane", "Helicopter", "Buggy", "Soldier", "Tank", "MajorPayne", "Terminator", "SuperUnit" }) {
			Type type = scripts.GetType(unit);
			Assert.True(typeof(iUnit).IsAssignableFrom(type), unit);
			Assert.Equal(unit == "MajorPayne" || unit == "Terminator", typeof(iHeroUnit).IsAssignableFrom(type));
		}
	}
}
