/*
 * While enabled, sends this object's camera output into an off-screen texture. After each render,
 * blits that texture through the shader material into postEffectsRenderTexture. Subclasses set
 * material properties in SetProperties, which runs just before every blit, and ImageCameraObject
 * is switched on and off along with the effect.
 */
using UnityEngine;

public abstract class PostProcessMobileBase : PostProcessBase {
    public GameObject ImageCameraObject;
    public GameObject MainCameraObject;

    private RenderTexture cameraRenderTexture;

    private RenderTexture replaceRenderTexture;
    [HideInInspector]
    public RenderTexture postEffectsRenderTexture;

    protected abstract void SetProperties();

    protected virtual void Awake() {
        // Both textures take the screen size at Awake and have a 16-bit depth buffer.
        cameraRenderTexture = new RenderTexture(Screen.width, Screen.height, 16);
        cameraRenderTexture.wrapMode = TextureWrapMode.Clamp;
        cameraRenderTexture.useMipMap = false;
        cameraRenderTexture.isPowerOfTwo = false;
        cameraRenderTexture.filterMode = FilterMode.Bilinear;
        cameraRenderTexture.Create();

        postEffectsRenderTexture = new RenderTexture(Screen.width, Screen.height, 16);
        postEffectsRenderTexture.wrapMode = TextureWrapMode.Clamp;
        postEffectsRenderTexture.useMipMap = false;
        postEffectsRenderTexture.isPowerOfTwo = false;
        postEffectsRenderTexture.filterMode = FilterMode.Bilinear;
        postEffectsRenderTexture.Create();
    }

    void OnEnable() {
        camera.targetTexture = cameraRenderTexture;
        camera.depthTextureMode = DepthTextureMode.None;
        ImageCameraObject.SetActive(true);
    }

    protected override void OnDisable() {
        // Clearing targetTexture sends the camera's output back to the screen.
        camera.targetTexture = null;
        ImageCameraObject.SetActive(false);
        // The base call destroys the material, which is rebuilt on the next blit.
        base.OnDisable();
    }

    public void OnPostRender() {
        calculateGlow(cameraRenderTexture, postEffectsRenderTexture);
    }

    void calculateGlow(RenderTexture source, RenderTexture destination) {
        // Properties are set on every frame's blit, so changes take effect on the next render.
        SetProperties();
        Graphics.Blit(source, destination, material);
    }
}
