/*
 * Starts the player on a fresh scene and checks the intro, the menu and the camera's two views
 * through presses, keys and taps, often by the text the player prints. While the intro is up, the
 * arrow press at 680, 380 changes nothing and Escape quits at once. Once the intro is tapped away,
 * the sound fades in and the same press switches the camera between the ground view and the sky
 * view.
 */
using UnityEngine;
using Xunit;

// Jobs 1, 2 and 13: the intro, the menu and the camera's views.
public class StartTests
{
	const string premium = "open https://play.google.com/store/apps/details?id=com.example.CarsTrainsAirplanes.Premium\n";
	const string free = "open https://play.google.com/store/apps/details?id=com.example.CarsTrainsAirplanes.Free\n";

	[Fact]
	public void IntroKeepsTheSoundOffAndTheArrowIdleUntilItIsTapped()
	{
		var game = new Game();
		Assert.NotNull(GameObject.Find("intro"));
		Assert.Equal(premium, game.Run("press 120 400"));
		game.Run("press 680 380", "frames 10");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(CameraPos.ground, Game.Get<globalVariables>("globals").cameraPos);
		game.Run("tap intro");
		Assert.Null(GameObject.Find("intro"));
		game.Run("frames 50");
		// After 50 frames (5/3 s at the fixed step) the volume should be about half, and full
		// after 120 frames.
		Assert.InRange(AudioListener.volume, 0.49f, 0.52f);
		game.Run("frames 70");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void EscapeQuitsWithTheIntroUpAndShowsTheMenuAfter()
	{
		var game = new Game();
		// With the intro up, Escape prints quit at once and sets the quit flag.
		Assert.Equal("quit\n", game.Run("key Escape"));
		Assert.True(Engine.quit);

		game = new Game();
		var options = Game.Get<menu>("menu");
		// Escape opens the menu. The test expects it still shown five frames after the press at y
		// 160 and gone one frame later.
		game.Run("tap intro", "key Escape", "press 400 160", "frames 5");
		Assert.True(options.menuVisible);
		game.Run("frames 1");
		Assert.False(options.menuVisible);
		// Each key that opens the menu is paired with the next button down: 213 opens the premium
		// page, 265 the free page, and 318 quits.
		Assert.Equal(premium, game.Run("key Escape", "press 400 213", "frames 10"));
		Assert.Equal(free, game.Run("key Menu", "press 400 265", "frames 10"));
		Assert.False(options.menuVisible);
		Assert.Equal("quit\n", game.Run("key Home", "press 400 318", "frames 10"));
	}

	[Fact]
	public void UpArrowLiftsTheCameraOverTheSeaAndDownArrowBringsItBack()
	{
		var game = new Game();
		var glob = Game.Get<globalVariables>("globals");
		var vehicles = Game.Get<changeVeh>("vehicles");
		game.Run("tap intro", "frames 10");
		var car = vehicles.selectedVehicle.rigidbody;
		float speed = car.velocity.x;
		game.Run("press 680 380");
		Assert.Equal(CameraPos.sky, glob.cameraPos);
		// The press runs one frame, in which the car gains 4 in speed as the view switches to sky.
		Assert.Equal(speed + 4, car.velocity.x, 3);
		game.Run("frames 90");
		var view = Camera.main.transform;
		// After 90 frames (3 s) the camera should have settled at x 16, about 9.7 high, tilted 8.4
		// to 9 degrees, with the scenery stopped and one ship out.
		Assert.Equal(16, view.position.x, 3);
		Assert.InRange(view.position.y, 9.4f, 10);
		Assert.InRange(view.position.z, -6.5f, -6);
		Assert.InRange(view.eulerAngles.x, 8.4f, 9);
		Assert.Equal(0, glob.scenarioSpeed);
		Assert.Equal(1, GameObject.Find("ships").transform.childCount);

		// Putting the car at x 40, where the vehicle trigger lies, removes it. No new vehicle
		// comes in the sky view, but one does after returning to the ground view, where scenery
		// speed is 3 again.
		car.position = new Vector3(40, 0.5f, 0);
		game.Run("frames 5");
		Assert.Equal(0, vehicles.transform.childCount);
		game.Run("press 680 380", "frames 90");
		Assert.Equal(CameraPos.ground, glob.cameraPos);
		Assert.Equal(3, glob.scenarioSpeed);
		Assert.Equal(1, vehicles.transform.childCount);
		Assert.InRange(view.position.y, 1, 1.5f);
		Assert.InRange(view.position.z, -13, -12.5f);
	}

	[Fact]
	public void UnknownCommandsAndNamesAreSaidAndThePlayerGoesOn()
	{
		var game = new Game();
		// Both errors are printed and the player goes on, so the later press still opens the page.
		Assert.Equal("unknown command: fly\nno object moon in the scene\n", game.Run("fly", "tap moon"));
		Assert.Equal(premium, game.Run("press 120 400"));
	}
}
