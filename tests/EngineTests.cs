/*
 * Checks the globals script's snow values frame by frame on a bare engine. Test parallelism is off
 * for the whole assembly because all tests share the static engine, input and console.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts of src/ on the stand-in, each test building the few objects it needs.
public class EngineTests
{
	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	[Fact]
	public void SnowBuildsWhileSnowyAndMeltsAfter()
	{
		Engine.Reset();
		var glob = new GameObject("globals").AddComponent<globalVariables>();
		glob.snowIntensitySpeed = 0.5f;
		glob.snowPowerSpeed = 2;
		glob.weather = Weather.snowy;
		Engine.Load();
		// Thirty frames of the fixed 1/30 s step make one second, so an intensity rising at 0.5 a
		// second lands near 0.5.
		Frames(30);
		Assert.InRange(glob.snowIntensity, 0.45f, 0.55f);
		Assert.InRange(glob.snowPower, 2.9f, 3.1f);
		Frames(60);
		Assert.InRange(glob.snowIntensity, 1, 1.02f);
		Assert.InRange(glob.snowPower, 0.45f, 0.5f);
		glob.weather = Weather.sunny;
		Frames(30);
		Assert.InRange(glob.snowIntensity, 0.48f, 0.55f);
		Assert.InRange(glob.snowPower, 2.4f, 2.6f);
	}
}
