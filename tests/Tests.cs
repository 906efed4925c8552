using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

// One class, since the tests share Input and the scene.
public class Tests
{
	static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static RenderTexture Render(PostEffectsBase effect)
	{
		RenderTexture source = new(), frame = new();
		effect.gameObject.SendMessage("OnRenderImage", source, frame);
		Assert.Same(source, frame.source);
		return frame;
	}

	[Fact]
	public void GammaCorrectionDrawsThroughItsShaderElseCopies()
	{
		GammaCorrection gamma = Add<GammaCorrection>();
		Assert.Null(Render(gamma).material);
		gamma.shader = new Shader();
		Assert.Same(gamma.shader, Render(gamma).material.shader);
		gamma.shader.isSupported = false;
		Assert.Null(Render(gamma).material);
		Assert.False(gamma.enabled);
	}

	[Fact]
	public void PortalEffectKeepsTheLastMask()
	{
		PortalEffect portal = Add<PortalEffect>();
		portal.shader = new Shader();
		Texture2D mask = portal.mask = new Texture2D();
		Render(portal);
		portal.mask = null;
		Assert.Same(mask, Render(portal).material.values["maskTex"]);
	}

	[Fact]
	public void SampleEffectFeedsItsValuesElseCopiesWithoutDepth()
	{
		SampleEffect sample = Add<SampleEffect>();
		sample.shader = new Shader();
		sample.gamma = 2;
		sample.fogColor = new Color { r = 0.5f };
		sample.test = 7;
		Assert.Equal(new object[] { 2f, 0.01f, Color.white, sample.fogColor, 7 },
			Render(sample).material.values.Values);
		SystemInfo.supportsDepthTextures = false;
		RenderTexture frame = Render(sample);
		SystemInfo.supportsDepthTextures = true;
		Assert.Null(frame.material);
	}

	[Fact]
	public void GenerateMoriaLaysTheFloor()
	{
		GenerateMoria level = Add<GenerateMoria>();
		level.prefFloor = new GameObject("Tile").transform;
		level.gameObject.SendMessage("Start");
		var tiles = GameObject.scene.FindAll(o => o.name == "Tile(Clone)");
		Assert.Equal(153, tiles.Count);
		Assert.Equal("(-105, -0.2, -45)", tiles[0].transform.position.ToString());
		Assert.Equal("(55, -0.2, 35)", tiles[^1].transform.position.ToString());
	}

	static Animator Player(out Rigidbody body)
	{
		GameObject player = new GameObject("Player");
		Animator animator = player.AddComponent<Animator>();
		animator.state.loop = true;
		body = player.AddComponent<Rigidbody>();
		player.AddComponent<PlayerController>().movespeed = 2;
		player.SendMessage("Start");
		Input.held.Clear();
		Input.axes.Clear();
		return animator;
	}

	static int Frame(Animator animator)
	{
		animator.gameObject.SendMessage("Update");
		Input.pressed.Clear();
		return animator.GetInteger("PlayerAnimState");
	}

	[Fact]
	public void PlayerWalksAlongItsFacing()
	{
		Animator animator = Player(out Rigidbody body);
		Input.held.Add(KeyCode.UpArrow);
		Assert.Equal(1, Frame(animator));
		Input.held.Add(KeyCode.DownArrow);
		Assert.Equal(0, Frame(animator));
		Assert.Equal("(0, 0, 2)", body.force.ToString());
		Input.held.Remove(KeyCode.DownArrow);
		Input.held.Add(KeyCode.RightArrow);
		Frame(animator);
		Input.held.Remove(KeyCode.RightArrow);
		Input.axes["Horizontal"] = 1;
		Frame(animator);
		// Facing 1 degree, then 2: 2 + 2 (sin 1° + sin 2°, 0, cos 1° + cos 2°).
		Assert.Equal("(0.1, 0, 6)", body.force.ToString());
	}

	[Fact]
	public void PlayerActsThenIgnoresKeysTillTheActionEnds()
	{
		Animator animator = Player(out Rigidbody body);
		Input.pressed.Add("space");
		Assert.InRange(Frame(animator), 3, 4);
		Input.pressed.Add("b");
		Assert.Equal(5, Frame(animator));
		animator.state = new AnimatorStateInfo { normalizedTime = 1.5f };
		animator.inTransition = true;
		Input.held.Add(KeyCode.UpArrow);
		Assert.Equal(5, Frame(animator));
		animator.inTransition = false;
		Assert.Equal(0, Frame(animator));
		Assert.Equal(0, body.force.magnitude);
	}
}
