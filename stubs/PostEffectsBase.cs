// Replacement for the engine's standard-assets base of image effects, written from what they call.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class PostEffectsBase : MonoBehaviour
	{
		protected bool isSupported = true;

		public virtual bool CheckResources() => isSupported;

		// Unsupported without image effects, or depth textures when they are needed.
		protected void CheckSupport(bool needDepth) =>
			isSupported = SystemInfo.supportsImageEffects && (!needDepth || SystemInfo.supportsDepthTextures);

		// Keeps a material of this shader; a shader that can't run leaves none.
		protected Material CheckShaderAndCreateMaterial(Shader shader, Material material)
		{
			if (!shader.isSupported) {
				isSupported = false;
				return null;
			}
			return material && material.shader == shader ? material : new Material(shader);
		}

		protected void ReportAutoDisable()
		{
			System.Console.WriteLine(GetType().Name + " is disabled: not supported here.");
			enabled = false;
		}
	}
}
