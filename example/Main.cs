// Does the engine's part: builds what a scene would hold, sends it Start, frames of Update and
// OnRenderImage, and prints what each script did.
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

static class Example
{
	static void Main()
	{
		new GameObject("Level").AddComponent<GenerateMoria>().prefFloor = new GameObject("Floor").transform;
		GameObject player = new GameObject("Player");
		Animator animator = player.AddComponent<Animator>();
		animator.state.loop = true;
		Rigidbody body = player.AddComponent<Rigidbody>();
		player.AddComponent<PlayerController>().movespeed = 5;
		GammaCorrection gamma = Camera<GammaCorrection>();
		gamma.shader = new Shader { name = "Gamma" };
		PortalEffect portal = Camera<PortalEffect>();
		portal.shader = new Shader { name = "Portal" };
		portal.mask = new Texture2D { name = "Mask" };
		SampleEffect sample = Camera<SampleEffect>();
		sample.shader = new Shader { name = "Sample" };
		sample.gamma = 2.2f;
		sample.fogColor = new Color { r = 0.5f, g = 0.5f, b = 0.6f, a = 1 };

		foreach (GameObject o in GameObject.scene.ToList())
			o.SendMessage("Start");
		var tiles = GameObject.scene.Where(o => o.name == "Floor(Clone)").ToList();
		Console.WriteLine($"{tiles.Count} floor tiles, from {tiles[0].transform.position} to {tiles.Last().transform.position}");

		void Frames(string input, int count)
		{
			for (int i = 0; i < count; i++) {
				player.SendMessage("Update");
				Input.pressed.Clear();
			}
			Console.WriteLine($"{input}: state {animator.GetInteger("PlayerAnimState")}, force {body.force}");
		}
		Input.held.UnionWith([KeyCode.UpArrow, KeyCode.RightArrow]);
		Frames("up and right held for 45 frames", 45);
		Input.held.Clear();
		Frames("let go", 1);
		Input.pressed.Add("space");
		Frames("space", 1);
		Input.pressed.Add("b");
		Frames("b", 1);

		foreach (PostEffectsBase effect in new PostEffectsBase[] { gamma, portal, sample }) {
			RenderTexture frame = new RenderTexture();
			effect.gameObject.SendMessage("OnRenderImage", new RenderTexture(), frame);
			Console.WriteLine($"{effect.GetType().Name}: drawn by {frame.material?.shader}"
				+ string.Concat(frame.material?.values.Select(v => $", {v.Key} = {v.Value}") ?? []));
		}
	}

	static T Camera<T>() where T : PostEffectsBase, new()
	{
		GameObject camera = new GameObject(typeof(T).Name);
		camera.AddComponent<Camera>();
		return camera.AddComponent<T>();
	}
}
