/*
 * Camera post effect that draws each frame through the assigned shader after passing it a mask
 * texture, and copies the frame unchanged when the shader is missing or unsupported.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class PortalEffect : PostEffectsBase
{
	public Shader shader;
	protected Material material;
	public Texture2D mask;

	public override bool CheckResources ()
	{
		if(shader== null)
			return false;
		
		CheckSupport (false);
		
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

		// Without a mask, the material keeps whatever maskTex it already had.
		if(mask){
			material.SetTexture ("maskTex", mask);
		}

		Graphics.Blit(source, destination, material);
	}
}
