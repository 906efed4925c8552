/*
 * Camera post effect that copies its inspector values into the shader each frame before drawing
 * through it. Unlike the other effects, it calls CheckSupport with true, which requests depth
 * texture support.
 */
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class SampleEffect : PostEffectsBase
{
	public Shader shader;
	protected Material material;
	[Range (0.1f,5f)]
	public float gamma = 1f;
	[Range (0.01f,1f)]
	public float focalDistance = 0.01f;
	public Color lumColor = Color.white;
	public Color fogColor = Color.white;
	public int test = 10;

	public override bool CheckResources ()
	{
		if(shader== null)
			return false;
		
		CheckSupport (true);
		
		material = CheckShaderAndCreateMaterial (shader,material);
		
		if (!isSupported)
			ReportAutoDisable ();
		
		return isSupported;
	}
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		
		if (CheckResources()==false)
		{
			Graphics.Blit (source, destination);
			return;
		}	

		// The values are set on every frame, so inspector edits show at once, also in edit mode.
		material.SetFloat ("gamma",gamma);
		material.SetColor ("lumColor",lumColor);
		material.SetFloat ("focalDistance", focalDistance);
		material.SetColor ("fogColor",fogColor);
		// The test field reaches the shader under the name radius.
		material.SetInt ("radius",test);
		Graphics.Blit(source, destination, material);
	}
}
