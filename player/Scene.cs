// The game's scene, built in code in its plainest form: the objects, components and values that the
// scripts look up or that their jobs need. Textures, clips and skins are named placeholders, no art.
using UnityEngine;

/// <summary>
/// Build runs once, after Engine.Reset and before Engine.Load. Each GameObject made here joins
/// Engine.objects from its constructor. Reset clears that list, and Load wakes only what is already
/// in it, so this order must hold.
/// </summary>
static class Scene
{
	/// <summary>
	/// Creation order matters. GameObject.Find and Camera.main both return the first live match in
	/// Engine.objects, so a later object with the same name or tag is passed over.
	/// </summary>
	public static void Build()
	{
		var glob = Obj("globals").AddComponent<globalVariables>();
		glob.vehicleSpawnPos = new Vector3(-20, 0.5f, 0);
		glob.scenarioSpeed = 3;
		glob.snowIntensitySpeed = 0.2f;
		glob.snowPowerSpeed = 1;

		var skin = Named<GUISkin>("skin");
		var introScreen = Obj("intro", null, 16, 1, -12);
		var welcome = introScreen.AddComponent<intro>();
		welcome.bg = Named<Texture2D>("introBackground");
		welcome.guiSkin = skin;
		welcome.premiumButton = Named<Texture2D>("premiumButton");
		Box(introScreen, 0, 0, 0, 20, 12, 1);

		var mainCamera = Obj("Main Camera");
		// Camera.main needs both this tag and the Camera component added next. Player.Touch uses
		// it to turn a target into a screen point at 40 pixels per unit from this camera at the
		// origin: the sun at (28, 8) lands at (1120 + width/2, 320 + height/2).
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		var cam = mainCamera.AddComponent<camera>();
		cam.guiSkin = skin;
		cam.introScreen = introScreen;
		cam.envArrowUp = Named<Texture2D>("arrowUp");
		cam.envArrowDn = Named<Texture2D>("arrowDown");

		var options = Obj("menu").AddComponent<menu>();
		options.guiSkin = skin;
		options.intro = introScreen;
		options.bp = Named<Texture2D>("menuBackground");
		options.menuClear = Named<Texture2D>("menuClear");
		options.menuSelected = Named<Texture2D>("menuSelected");

		var sun = Obj("sun", null, 28, 8, 30);
		Box(sun, 0, 0, 0, 2, 2, 1);
		var day = sun.AddComponent<dayNight>();
		// This is a child at local (0, 0, 0), so it sits on the sun's world position and moves
		// with it.
		day.animObj = Obj("sunMoon", sun);
		// Each clip name gets an AnimationState of speed 1. Animation.Play with any other name
		// returns false and records nothing.
		Anim(day.animObj, "day2Night", "night2Day");
		day.EnvSound = Sound(Obj("ambience"), "soundDay");
		// The ambience's clip object is reused rather than named again. Named builds a new object
		// on each call, and == between engine objects compares references.
		day.soundDay = day.EnvSound.clip;
		day.soundNight = Named<AudioClip>("soundNight");
		day.sunLight = Obj("sunLight").AddComponent<Light>();
		day.dayTexture = Named<Texture>("dayClear");
		day.nightTexture = Named<Texture>("nightClear");
		day.dayCloudyBg = Named<Texture>("dayCloudy");
		day.nightCloudyBg = Named<Texture>("nightCloudy");
		day.background = Obj("background", null, 16, 5, 60);
		// The background starts on the day texture, set on the one material its renderer owns.
		day.background.AddComponent<Renderer>().material.mainTexture = day.dayTexture;

		var sky = Obj("sky", null, 4, 8, 30);
		Box(sky, 0, 0, 0, 2, 2, 1);
		var weather = sky.AddComponent<weather>();
		weather.skyClear = Named<Texture>("skyClear");
		weather.skyRainy = Named<Texture>("skyRainy");
		weather.skySnowy = Named<Texture>("skySnowy");
		sky.AddComponent<Renderer>().material.mainTexture = weather.skyClear;
		// These are the very objects already given to dayNight, so both scripts see the same
		// textures, clips, light and background. Calling Named again would give different
		// references that compare unequal.
		weather.dayClearBg = day.dayTexture;
		weather.nightClearBg = day.nightTexture;
		weather.dayCloudyBg = day.dayCloudyBg;
		weather.nightCloudyBg = day.nightCloudyBg;
		weather.sunLight = day.sunLight;
		weather.background = day.background;
		weather.soundDay = day.soundDay;
		weather.soundNight = day.soundNight;
		weather.soundRainy = Named<AudioClip>("soundRainy");
		weather.soundSnowy = Named<AudioClip>("soundSnowy");
		// Rain and snow are children of the sky, and each ParticleSystem starts out not playing.
		weather.particleRain = Obj("rain", sky);
		weather.particleRain.AddComponent<ParticleSystem>();
		weather.particleSnow = Obj("snow", sky);
		weather.particleSnow.AddComponent<ParticleSystem>();
		weather.sunMoon = sun;

		// Each with a trigger box where its things leave the screen.
		var prefabs = Obj("prefabs");
		var vehicles = Obj("vehicles", prefabs);
		// The three vehicles are prefabs, so they stay out of the running scene until
		// instantiated. Each copy gets its own components, with references inside its hierarchy
		// pointed at the copies.
		vehicles.AddComponent<changeVeh>().vehicles = new[] { PoliceCar(), Truck(), Motorbike() };
		// This trigger is centred on (40, 1, 0), since vehicles sits at the origin. For a car
		// whose root is at (x, 0.5, 0), the 4-wide body box enters when |x − 40| × 2 ≤ 2 + 4, that
		// is at x = 37. The driver's and the cop's solid boxes each enter on their own, at x =
		// 38.25 and 39.25, and each sends changeVeh one more OnTriggerEnter.
		Box(vehicles, 40, 1, 0, 2, 4, 4, true);
		var trains = Obj("trains", prefabs);
		var railway = trains.AddComponent<changeTrain>();
		railway.trains = new[] { Train() };
		railway.trainSpeed = 5;
		Box(trains, -30, 3, 15.4f, 2, 4, 2, true);
		// plane.Start looks this object up by the name "planes" and reads changePlane from it, so
		// the name must not change.
		var planes = Obj("planes", prefabs);
		planes.AddComponent<changePlane>().planes = new[] { Propeller(), Jet() };
		Box(planes, -20, 7, 17, 2, 8, 14, true);
		// Both triggers are on this one object, so an OnTriggerEnter from either of them reaches
		// changePlane.
		Box(planes, 50, 7, 17, 2, 8, 14, true);
		// ship.Start finds this object by the name "ships"; the tag is set as well.
		var ships = Obj("ships", prefabs);
		ships.tag = "ships";
		ships.AddComponent<changeShip>().ships = new[] { Ship() };
		Box(ships, -30, 0, 34, 2, 4, 4, true);
		// Both ship triggers, at x = -30 and x = 62, sit on this object, so either one reports to
		// changeShip.
		Box(ships, 62, 0, 34, 2, 4, 4, true);

		var scenery = Obj("scenarios");
		// The trigger sits at the terrain boxes' height of -5. A 40-wide piece centred on x
		// overlaps it when |x + 45| × 2 ≤ 2 + 40, so a piece coming from the right enters at x =
		// -24.
		Box(scenery, -45, -5, 0, 2, 1, 1, true);
		var landscape = scenery.AddComponent<scenarios>();
		landscape.syncScene = Obj("syncScene", scenery);
		// The two prefab pieces, hills and town, are handed to scenarios; they are not live
		// themselves.
		landscape.scenes = new[] { Landscape(Prefab("hills")), Landscape(Prefab("town")) };
		// This makes three live pieces under syncScene at x = 0, 40 and 80, named hills, town,
		// hills by i % 2. Being 40 wide, they meet edge to edge. They are built directly, not
		// instantiated from the prefabs.
		for (int i = 0; i < 3; i++) Landscape(Obj(landscape.scenes[i % 2].name, landscape.syncScene, 40 * i));

		var speedo = Obj("speedometer");
		speedo.AddComponent<speedometerClick>();
		Box(speedo, 0, 0, 0, 1, 1, 1);
		Obj("needle", speedo).AddComponent<speedometer>().v = vehicles.transform;
	}

	/// <summary>
	/// The parent is assigned before the local position is set. The parent setter keeps the world
	/// position, so assigning it after would rewrite the local one as world minus parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// Stays out of the scene until it is instantiated.
	static GameObject Prefab(string name, string tag = "Untagged") { return new GameObject(name) { tag = tag, prefab = true }; }

	/// <summary>
	/// The centre is an offset from the object's position, and rotation and scale don't change the
	/// box. Triggers report only solid boxes on other objects, so two triggers never report each
	/// other.
	/// </summary>
	static void Box(GameObject go, float x, float y, float z, float width, float height, float depth, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(x, y, z);
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
	}

	/// <summary>
	/// Each call makes a fresh object, so two calls with the same name give objects that compare
	/// unequal.
	/// </summary>
	static T Named<T>(string name) where T : Object, new() { return new T { name = name }; }

	static AudioSource Sound(GameObject go, string clip)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = Named<AudioClip>(clip);
		return source;
	}

	/// <summary>
	/// Adding a name that is already present replaces its state with a new one of speed 1.
	/// </summary>
	static void Anim(GameObject go, params string[] clips) { go.AddComponent<Animation>().Add(clips); }

	// Someone to tap: a box, a voice and, but for the rider, the "driver" animation.
	static GameObject Character(string name, GameObject parent, float x, float y, string voice, bool animated = true)
	{
		// The position is relative to the vehicle or body the character rides in, so it moves with
		// it.
		var go = Obj(name, parent, x, y, 0);
		Box(go, 0, 0, 0, 0.5f, 0.8f, 0.5f);
		Sound(go, voice);
		// The rider passes false, gets no Animation component, and its animation property returns
		// null.
		if (animated) Anim(go, "driver");
		return go;
	}

	// A body that drives: a rigidbody, a box, the engine's sound and a tinted renderer.
	static void Body(GameObject go)
	{
		go.AddComponent<Rigidbody>();
		Box(go, 0, 0.5f, 0, 4, 1.5f, 2);
		// Sound returns the source so its volume can be set here. This is the body's first
		// AudioSource, the one its audio property returns.
		Sound(go, "engine").volume = 0.2f;
		go.AddComponent<Renderer>();
		go.AddComponent<vehTint>();
	}

	/// <summary>
	/// The collider sits 0.3 above the visual wheel, and its rpm comes from the nearest ancestor
	/// with a rigidbody. At a body velocity x of 5, that gives 5 / (2π × 0.4) × 60 ≈ 119.
	/// </summary>
	static (Transform, WheelCollider) Wheel(GameObject go, string n, float x)
	{
		var collider = Obj("wheelCol" + n, go, x, 0.3f, 0).AddComponent<WheelCollider>();
		collider.radius = 0.4f;
		return (Obj("wheel" + n, go, x, 0, 0).transform, collider);
	}

	static GameObject Brake(GameObject go)
	{
		// The brake clip gets a child object of its own, because the audio property returns only
		// the first AudioSource, which on a body is the engine's.
		var brake = Obj("a", go);
		Sound(brake, "brake");
		return brake;
	}

	static GameObject Car(string name)
	{
		var go = Prefab(name);
		Body(go);
		var car = go.AddComponent<vehicle>();
		car.speed = 5;
		car.startPos = -20;
		(car.wheel1, car.wheel1Col) = Wheel(go, "1", 1.3f);
		(car.wheel2, car.wheel2Col) = Wheel(go, "2", -1.3f);
		car.a = Brake(go);
		var lamp = Obj("lampCone", go, 2.5f, 0.5f, 0);
		lamp.AddComponent<Renderer>();
		lamp.AddComponent<tint>();
		return go;
	}

	static GameObject PoliceCar()
	{
		var car = Car("police");
		var driver = Character("driver", car, 0.5f, 0.8f, "driverVoice");
		driver.AddComponent<driver>();
		// The driver gets four materials of its own. When the car is instantiated, the renderer's
		// clone copies each material, so every copy can be tinted apart from the prefab.
		driver.AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material(), new Material() };
		driver.AddComponent<driverTint>();
		Character("cop", car, -0.5f, 0.8f, "copVoice").AddComponent<cop>();
		var beacon = Obj("beacon", car, 0, 1.4f, 0);
		beacon.AddComponent<Renderer>().enabled = false;
		beacon.AddComponent<beacon>();
		Obj("flare", beacon).AddComponent<billboard>();
		return car;
	}

	static GameObject Truck()
	{
		var truck = Car("truck");
		// The null slot stays null in copies. The trailer prefab lies outside the truck's
		// hierarchy, so a copied truck's changeTrailer still refers to the prefab itself, not to a
		// copy.
		Obj("hitch", truck, -2, 0, 0).AddComponent<changeTrailer>().trailers = new[] { null, Trailer() };
		return truck;
	}

	static GameObject Trailer()
	{
		var go = Prefab("trailer");
		go.AddComponent<Rigidbody>();
		go.AddComponent<Renderer>();
		var towed = go.AddComponent<trailer>();
		towed.offset = 7;
		(towed.wheel1, towed.wheel1Col) = Wheel(go, "1", 1.5f);
		(towed.wheel2, towed.wheel2Col) = Wheel(go, "2", -1.5f);
		return go;
	}

	static GameObject Motorbike()
	{
		var go = Prefab("motorbike");
		Body(go);
		var bike = go.AddComponent<moto>();
		bike.speed = 6;
		(bike.wheel1, bike.wheel1Col) = Wheel(go, "1", 0.8f);
		(bike.wheel2, bike.wheel2Col) = Wheel(go, "2", -0.8f);
		bike.a = Brake(go);
		Character("rider", go, 0, 1, "wheelie", false).AddComponent<driver_moto>();
		return go;
	}

	static GameObject Train()
	{
		var go = Prefab("train", "trains");
		go.AddComponent<Rigidbody>();
		go.AddComponent<train>();
		Box(go, 0, 0, 0, 6, 2, 2);
		Obj("lampCone", go, -3, 0, 0).AddComponent<Renderer>();
		Obj("wheel", go, 0, -1, 0).AddComponent<wheelTrain>();
		var car = Obj("wagon", go, 6, 0, 0);
		car.AddComponent<Rigidbody>();
		var wagon = car.AddComponent<wagon>();
		// In an instantiated train this reference is redirected to the copy, since the wagon lies
		// inside the train's hierarchy.
		wagon.train = go;
		wagon.offset = -6;
		return go;
	}

	// Mirrored (localScale.z = -1), so its wing light swaps green and red.
	static GameObject Propeller()
	{
		var go = Prefab("propeller", "planes");
		// Only the scale is mirrored. Child positions ignore it, so the wing light still sits at z
		// = +1.5 from the plane.
		go.transform.localScale = new Vector3(1, 1, -1);
		go.AddComponent<plane>().speed = 4;
		Box(go, 0, 0, 0, 3, 1, 3);
		var body = Obj("body", go);
		Anim(body, "rotation_x_360", "anim_heli", "anim_baloon");
		Character("pilot", body, 0.5f, 0.3f, "pilotVoice").AddComponent<driver>().planeAnim = 1;
		var blink = Obj("blinkLight", go, -1.5f, 0, 0);
		blink.AddComponent<Renderer>();
		blink.AddComponent<planeLights>();
		var wingLight = Obj("wingLight", Obj("wing", go), 0, 0, 1.5f);
		wingLight.AddComponent<Light>().color = Color.green;
		wingLight.AddComponent<planeLightsSwap>();
		return go;
	}

	static GameObject Jet()
	{
		// The jet is tagged "jetplanes", not "planes". At the same planeSpeed its speed of 8 moves
		// it twice as far per frame as the propeller's 4.
		var go = Prefab("jet", "jetplanes");
		go.AddComponent<plane>().speed = 8;
		Box(go, 0, 0, 0, 3, 1, 3);
		go.AddComponent<anim_rotate_jetplane>();
		Anim(go, "jet_fly");
		go.AddComponent<animSpeed>().spd = 2;
		return go;
	}

	static GameObject Ship()
	{
		var go = Prefab("ship", "ships");
		go.AddComponent<ship>().speed = 3;
		Box(go, 0, 0, 0, 4, 2, 2);
		Sound(go, "shipHorn");
		go.AddComponent<audioPitch>().p = 0.001f;
		return go;
	}

	// A piece of terrain 40 wide; its box runs under the road, where only the scenery's trigger is.
	static GameObject Landscape(GameObject go)
	{
		// The prefab pieces and the live pieces alike get the terrain tag, renderer, box, windmill
		// and balloon.
		go.tag = "terrain";
		go.AddComponent<Renderer>();
		go.AddComponent<scene>();
		Box(go, 0, -5, 0, 40, 1, 1);
		Obj("windmill", go, 5, 3, 5).AddComponent<anim_rotate_axis>().axis = "z";
		var balloon = Obj("balloon", go, -5, 6, 5).AddComponent<anim_rotate_axes>();
		balloon.sy = 1;
		balloon.iy = 0.5f;
		return go;
	}
}
