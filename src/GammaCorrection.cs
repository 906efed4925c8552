/*
 * Camera post effect that draws each rendered frame through the assigned shader, also in edit
 * mode, and copies the frame unchanged when the shader is missing or unsupported.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class GammaCorrection : PostEffectsBase
{
	public Shader shader;
	protected Material material;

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
			// A plain copy still fills destination, so the camera image stays visible when the
			// effect cannot run.
			Graphics.Blit (source, destination);
			return;
		}	
		Graphics.Blit(source, destination, material);
	}
}
