// Does the engine's part: builds a scene, sends it Start, Update and OnRenderImage, prints results.
using System;
using UnityEngine;

static class Example
{
	static void Main()
	{
		// The prefab is a bare object named Floor, and the stub's Instantiate names each copy
		// Floor(Clone), so the tile search below counts copies and skips the prefab.
		new GameObject("Level").AddComponent<GenerateMoria>().prefFloor = new GameObject("Floor").transform;
		GameObject player = new GameObject("Player");
		Animator animator = player.AddComponent<Animator>();
		animator.state.loop = true;
		Rigidbody body = player.AddComponent<Rigidbody>();
		player.AddComponent<PlayerController>().movespeed = 5;
		GameObject[] cameras = [new("Camera"), new("Camera"), new("Camera")];
		foreach (GameObject camera in cameras)
			camera.AddComponent<Camera>();
		cameras[0].AddComponent<GammaCorrection>().shader = new Shader { name = "Gamma" };
		PortalEffect portal = cameras[1].AddComponent<PortalEffect>();
		(portal.shader, portal.mask) = (new Shader { name = "Portal" }, new Texture2D { name = "Mask" });
		SampleEffect sample = cameras[2].AddComponent<SampleEffect>();
		(sample.shader, sample.gamma) = (new Shader { name = "Sample" }, 2.2f);

		// A copy is walked because Start can create GameObjects, and each new one joins scene,
		// which would break a foreach over the live list.
		foreach (GameObject o in GameObject.scene.ToArray())
			o.SendMessage("Start");
		var tiles = GameObject.scene.FindAll(o => o.name == "Floor(Clone)");
		Console.WriteLine($"{tiles.Count} floor tiles, from {tiles[0].transform.position} to {tiles[^1].transform.position}");

		// Up and right held for 45 frames, then let go, then space, then b.
		Input.held = [KeyCode.UpArrow, KeyCode.RightArrow];
		// Frames 1 to 45 hold up and right, 46 holds nothing, 47 presses space and 48 presses b.
		for (int frame = 1; frame <= 48; frame++) {
			if (frame == 46) Input.held.Clear();
			if (frame > 46) Input.pressed.Add(frame == 47 ? "space" : "b");
			player.SendMessage("Update");
			// A press lasts one Update, as GetKeyDown expects.
			Input.pressed.Clear();
			// The stub Rigidbody sums every force added, so this is the total since frame 1.
			if (frame >= 45) Console.WriteLine($"frame {frame}: state {animator.GetInteger("PlayerAnimState")}, force {body.force}");
		}

		foreach (GameObject camera in cameras) {
			RenderTexture frame = new();
			// The stub Blit leaves on each fresh destination the material it drew with.
			camera.SendMessage("OnRenderImage", new RenderTexture(), frame);
			Console.WriteLine($"drawn by {frame.material.shader}: {string.Join(", ", frame.material.values)}");
		}
	}
}
