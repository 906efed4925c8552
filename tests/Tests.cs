/*
 * Tests that drive the components through the stubs as the engine would. Add puts a component on a
 * new GameObject. Render sends OnRenderImage and returns the material the effect drew with, or
 * null for a plain copy. Player builds a started player, and Frame runs one Update and reads back
 * PlayerAnimState, while the keys and axes come from the static Input.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Xunit.Assert;

// One class, since the tests share Input and the scene.
public class Tests
{
	static T Add<T>() where T : Component, new() => new GameObject("Test").AddComponent<T>();

	static Material Render(PostEffectsBase effect)
	{
		RenderTexture source = new(), frame = new();
		effect.gameObject.SendMessage("OnRenderImage", source, frame);
		// Drawing or copying, the effect must blit from the given source.
		Same(source, frame.source);
		return frame.material;
	}

	[Fact]
	public void GammaCorrectionDrawsOrCopies()
	{
		GammaCorrection gamma = Add<GammaCorrection>();
		// No shader is set yet, so the frame must be a copy with no material.
		Null(Render(gamma));
		gamma.shader = new Shader();
		Same(gamma.shader, Render(gamma).shader);
		gamma.shader.isSupported = false;
		Null(Render(gamma));
		// An unsupported shader must give a copy and switch the component off.
		False(gamma.enabled);
	}

	[Fact]
	public void PortalEffectKeepsTheLastMask()
	{
		PortalEffect portal = Add<PortalEffect>();
		portal.shader = new Shader();
		Texture2D mask = portal.mask = new();
		Render(portal);
		portal.mask = null;
		// A null mask must leave the last mask set in the material.
		Same(mask, Render(portal).values["maskTex"]);
	}

	[Fact]
	public void SampleEffectFeedsItsValues()
	{
		SampleEffect sample = Add<SampleEffect>();
		sample.shader = new Shader();
		(sample.gamma, sample.fogColor, sample.test) = (2, new(), 7);
		Equal("[gamma, 2], [lumColor, RGBA(1, 1, 1, 1)], [focalDistance, 0.01], [fogColor, RGBA(0, 0, 0, 0)], [radius, 7]",
			string.Join(", ", Render(sample).values));
		// The flag is restored before the assert so a failure can't leave depth textures off for
		// later tests.
		SystemInfo.supportsDepthTextures = false;
		Material material = Render(sample);
		SystemInfo.supportsDepthTextures = true;
		Null(material);
	}

	[Fact]
	public void GenerateMoriaLaysTheFloor()
	{
		GenerateMoria level = Add<GenerateMoria>();
		level.prefFloor = new GameObject("Tile").transform;
		level.gameObject.SendMessage("Start");
		var tiles = GameObject.scene.FindAll(o => o.name == "Tile(Clone)");
		Equal(153, tiles.Count);
		// The count and ends fit a 17 by 9 grid with 10-unit steps: 17 × 9 = 153.
		Equal("(-105, -0.2, -45) (55, -0.2, 35)", $"{tiles[0].transform.position} {tiles[^1].transform.position}");
	}

	static Animator Player()
	{
		Animator animator = Add<Animator>();
		animator.state.loop = true;
		animator.gameObject.AddComponent<Rigidbody>();
		animator.gameObject.AddComponent<PlayerController>().movespeed = 2;
		animator.gameObject.SendMessage("Start");
		return animator;
	}

	static int Frame(Animator animator)
	{
		animator.gameObject.SendMessage("Update");
		// Clearing here makes each press count for one frame only.
		Input.pressed.Clear();
		return animator.GetInteger("PlayerAnimState");
	}

	[Fact]
	public void PlayerWalksAlongItsFacing()
	{
		Animator animator = Player();
		// The point where force acts must follow the player, checked at the end.
		animator.transform.position.x = 9;
		Input.held = [KeyCode.UpArrow];
		Equal(1, Frame(animator));
		Input.held = [KeyCode.UpArrow, KeyCode.DownArrow];
		// Up and down together give state 0 and, by the total below, no force.
		Equal(0, Frame(animator));
		Input.held = [KeyCode.UpArrow, KeyCode.RightArrow];
		Frame(animator);
		(Input.held, Input.axes) = ([KeyCode.UpArrow], new() { ["Horizontal"] = 1 });
		Frame(animator);
		Input.axes.Clear();
		// Facing 0°, 1°, then 2°.
		Equal("(0.1, 0, 6)", animator.GetComponent<Rigidbody>().force.ToString());
		Equal(9, animator.GetComponent<Rigidbody>().point.x);
	}

	[Fact]
	public void PlayerActsThenWaits()
	{
		Animator animator = Player();
		Input.pressed.Add("space");
		// Either 3 or 4 is accepted for space.
		InRange(Frame(animator), 3, 4);
		Input.pressed.Add("b");
		Equal(5, Frame(animator));
		animator.state = new AnimatorStateInfo { normalizedTime = 1.5f };
		animator.inTransition = true;
		Input.held = [KeyCode.UpArrow];
		// During a transition the state stays 5 even with up held.
		Equal(5, Frame(animator));
		animator.inTransition = false;
		Equal(0, Frame(animator));
		// No frame in this test may have added force, not even with up held.
		Equal(0, animator.GetComponent<Rigidbody>().force.magnitude);
	}
}
