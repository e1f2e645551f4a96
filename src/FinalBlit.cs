using UnityEngine;

/** just final blit after all rendering is done */
public class FinalBlit : MonoBehaviour {
	public PostProcessMobileBase glowEffect;
	public void OnPreRender(){
		// Copies the post-effect texture to the screen before this camera renders.
		Graphics.Blit(glowEffect.postEffectsRenderTexture, null);
	}
}
