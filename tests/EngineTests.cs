using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts of src/ on the stand-in, each test building the few objects it needs.
public class EngineTests
{
	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	static BoxCollider Box(GameObject go, float x, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(x, 0, 0);
		box.size = new Vector3(2, 20, 40);
		box.isTrigger = trigger;
		return box;
	}

	[Fact]
	public void SnowBuildsWhileSnowyAndMeltsAfter()
	{
		Engine.Reset();
		var glob = new GameObject("globals").AddComponent<globalVariables>();
		glob.snowIntensitySpeed = 0.5f;
		glob.snowPowerSpeed = 2;
		glob.weather = Weather.snowy;
		Engine.Load();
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

	[Fact]
	public void PlaneFliesToTheFarSideWhereItIsReplaced()
	{
		Engine.Reset();
		var planes = new GameObject("planes");
		var change = planes.AddComponent<changePlane>();
		Box(planes, -20, true);
		Box(planes, 50, true);
		var prefab = new GameObject("propeller") { tag = "planes", prefab = true };
		prefab.AddComponent<plane>().speed = 10;
		Box(prefab, 0, false).size = new Vector3(3, 1, 3);
		change.planes = new[] { prefab };
		Engine.Load();
		for (int i = 0; i < 151 && planes.transform.childCount == 0; i++) Frames(1);
		var first = planes.transform.GetChild(0);
		float startX = first.position.x, direction = change.planeSpeed;
		Assert.Equal(startX < 0 ? -12 : 43, startX);
		Assert.Equal(startX < 0 ? 1 : -1, direction);
		int frames = 0;
		while (first && frames++ < 300)
		{
			Assert.Equal(startX + direction * 10 * Time.deltaTime * (frames - 1), first.position.x, 2);
			Frames(1);
		}
		Assert.False(first);
		Assert.InRange(frames, 170, 200);
		Frames(151);
		Assert.Equal(1, planes.transform.childCount);
		Assert.NotEqual(first, planes.transform.GetChild(0));
	}
}
