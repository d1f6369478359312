// Builds the level in code, in place of the scene: the objects that the scripts' fields and look-ups name, wired as the scripts imply.
using UnityEngine;

public static class Level
{
	public static void Build()
	{
		// Resets the static engine first, so Build can run again as each test does; otherwise old
		// objects would stay live and Find, which returns the first match, would give the earlier
		// player.
		Engine.Clear();

		var player = Make("Player", new Vector3(0, 1, 0));
		player.tag = "Player";
		// Engine.Frame moves an object only if it has a Rigidbody, adding velocity times deltaTime
		// to its position.
		player.AddComponent<Rigidbody>();
		// Program.Step passes this Collider to OnTriggerEnter when the player touches an object;
		// without it the trigger scripts would receive null.
		player.AddComponent<Collider>();
		var basicPlayer = player.AddComponent<BasicPlayer>();
		// The player starts unable to move; the tests expect the first key held to set canMove.
		basicPlayer.canMove = false;
		// GUI.Label with a texture records the texture's name, so these names are what the tests
		// look for among the labels.
		basicPlayer.congratulations = Placeholder("congratulations");
		basicPlayer.otherSide = Placeholder("otherSide");
		basicPlayer.catchBalls = Placeholder("catchBalls");
		basicPlayer.hammerTime = Placeholder("hammerTime");

		var camera = Make("Main Camera", Vector3.zero);
		// The tests expect each room trigger to leave this source playing its own clip, which
		// Program's Look reports by name.
		camera.AddComponent<AudioSource>();
		var cameraMovement = camera.AddComponent<CameraMovement>();
		cameraMovement.myPlayer = player;
		cameraMovement.startingPoint = new Vector3(0, 30, 0);
		cameraMovement.lowerLimit = 20;
		cameraMovement.upperLimit = 60;
		cameraMovement.whatNow1 = new AudioClip { name = "whatNow1" };
		cameraMovement.whatNow2 = new AudioClip { name = "whatNow2" };
		cameraMovement.whatNow3 = new AudioClip { name = "whatNow3" };

		// room 2: the rolling blocks
		var blockSpawner = Make("BlockSpawner", new Vector3(40, 0, 0)).AddComponent<BlockSpawner>();
		// Prefabs stay out of Engine.objects, so their BlockMovement never runs; Instantiate
		// copies it onto each live clone.
		blockSpawner.Obstacle = new[] { Prefab("Block1"), Prefab("Block2") };
		foreach (var block in blockSpawner.Obstacle)
			block.AddComponent<BlockMovement>();
		blockSpawner.SpawnPoints = new[] { Make("BlockSpawn1", new Vector3(25, 1, 5)).transform, Make("BlockSpawn2", new Vector3(25, 1, -5)).transform };
		// Indexes into SpawnPoints; the tests expect blocks to take these points in turn,
		// wrapping.
		blockSpawner.SpawnOrder = new[] { 0, 1, 1 };
		var room02 = Make("Room02_Trigger", new Vector3(15, 0, 0)).AddComponent<CameraMove_Room02>();
		room02.cameraPos = new Vector3(20, 30, 0);
		room02.myCamera = camera;
		room02.player = player;
		room02.blockSpawnerManager = blockSpawner.gameObject;

		// room 3: the balls
		var floor = Make("Room03_Floor", new Vector3(80, 0, 0));
		var ballSpawner = floor.AddComponent<BallSpawner>();
		ballSpawner.nonBalls = new[] { Ball("Ball0", floor), Ball("Ball1", floor) };
		ballSpawner.objectiveBall = Ball("GoodBall", floor);
		ballSpawner.spawnLocations = new[] { Make("BallSpawn1", new Vector3(70, 1, -10)), Make("BallSpawn2", new Vector3(90, 1, -10)) };
		ballSpawner.spawnOrder = new[] { 0, 1, 1 };
		// The tests expect these, with objectiveBall and nonBalls, to yield GoodBall, Ball0,
		// GoodBall, Ball1 and then wrap back to GoodBall.
		ballSpawner.spawnTypeOrder = new[] { 4, 0, 4, 1 };
		ballSpawner.theDoor = Make("Door03", new Vector3(80, 1, 20));
		var room03 = Make("Room03_Trigger", new Vector3(65, 0, 0)).AddComponent<CameraMove_Room03>();
		room03.cameraPos = new Vector3(80, 30, 0);
		room03.myCamera = camera;
		room03.player = player;
		room03.ballSpawnerManager = floor;
		// The tests expect entering room 3 to stop the block spawner, which this second reference
		// reaches.
		room03.rollManager = blockSpawner.gameObject;

		// room 4: the hammer, the walls and the buttons
		var manager = Make("ButtonDoorManager", new Vector3(80, 0, 40)).AddComponent<ButtonDoorManager>();
		manager.walls = new[] { Make("Wall1", new Vector3(80, 1, 35)), Make("Wall2", new Vector3(80, 1, 45)) };
		foreach (var wall in manager.walls)
			wall.AddComponent<WallMovement>();
		var up = new Material { name = "ButtonUp" };
		var pressed = new Material { name = "ButtonPressed" };
		manager.buttons = new[] { Make("Button1", new Vector3(90, 0, 35)), Make("Button2", new Vector3(90, 0, 45)) };
		foreach (var button in manager.buttons)
		{
			// Both buttons share one Material instance at first; a pressed button is expected to
			// show pressedMat instead.
			button.AddComponent<Renderer>().material = up;
			var script = button.AddComponent<Button>();
			script.pressedMat = pressed;
			script.buttonManager = manager.gameObject;
		}
		manager.theDoor = Make("Door04", new Vector3(80, 1, 60));
		Make("Hammer", new Vector3(70, 1, 40)).AddComponent<HammerPickup>().manager = manager.gameObject;
		var room04 = Make("Room04_Trigger", new Vector3(80, 0, 25)).AddComponent<CameraMove_Room04>();
		room04.cameraPos = new Vector3(80, 30, 40);
		room04.myCamera = camera;
		room04.player = player;

		// room 5: the end
		var room05 = Make("Room05_Trigger", new Vector3(80, 0, 65)).AddComponent<CameraMove_Room05>();
		room05.cameraPos = new Vector3(80, 30, 80);
		room05.myCamera = camera;
		room05.player = player;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.objects, so it is live from the
	/// next Frame.
	/// </summary>
	static GameObject Make(string name, Vector3 position)
	{
		var made = new GameObject(name);
		made.transform.position = position;
		return made;
	}

	// an original for Instantiate to copy: kept out of the scene, as a prefab is
	static GameObject Prefab(string name)
	{
		var original = new GameObject(name);
		// Taking the original out of the live list keeps Frame from running its scripts and Find
		// from returning it.
		Engine.objects.Remove(original);
		return original;
	}

	static GameObject Ball(string name, GameObject spawner)
	{
		var ball = Prefab(name);
		// Instantiate copies the tag, so every clone is found by FindGameObjectsWithTag("Ball").
		ball.tag = "Ball";
		ball.AddComponent<Rigidbody>();
		// Clones copy this component memberwise, so every clone's spawner is the same floor
		// object.
		ball.AddComponent<BallBehaviour>().spawner = spawner;
		return ball;
	}

	// missing art: a blank texture of some size
	static Texture2D Placeholder(string name)
	{
		return new Texture2D { name = name, width = 256, height = 64 };
	}
}
