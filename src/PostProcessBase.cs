/*
 * Base class for camera image effects. It builds its material from shader on first use, disables
 * itself when image effects or the shader are not supported, and lets several callers share it
 * through a use count.
 */
using UnityEngine;

/**
 * postProcess 后期处理基类
 */
[AddComponentMenu("")]
public class PostProcessBase : MonoBehaviour {
    private int _usingCount = 0;

    public Shader shader;
    #region Material
    private Material m_Material;
    protected Material material {
        get {
            // The material is created on first use and destroyed in OnDisable, so a re-enabled
            // effect builds a fresh one.
            if (m_Material == null) {
                m_Material = new Material(shader);
                m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }
    #endregion

    protected virtual void Start() {
        if (!SystemInfo.supportsImageEffects) {
            enabled = false;
            return;
        }

        if (!shader || !shader.isSupported) {
            enabled = false;
        }
    }

    protected virtual void OnDisable() {
        if (m_Material) {
            DestroyImmediate(m_Material);
        }
    }

    public void On() {
        _usingCount++;
        if (!enabled) {
            enabled = true;
        }
    }

    public void Off() {

        // Two On calls need two Off calls before the effect turns off. Extra Off calls hold the
        // count at 0.
        _usingCount--;
        if (_usingCount <= 0) {
            _usingCount = 0;
            if (enabled) {
                enabled = false;
            }
        }
    }
}
