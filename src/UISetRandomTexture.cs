/*
 * Shows a randomly chosen loading texture on a UITexture when the object wakes, fetching it
 * through AssetManager before loading it; on destroy it unloads unused assets.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISetRandomTexture : MonoBehaviour
{
    [SerializeField]
    private UITexture m_uiTexture;

    [SerializeField]
    private List<string> m_textureList;

    void Awake()
    {
        if (m_textureList == null)
            return;
        if (m_uiTexture == null)
            return;

        // The upper bound is exclusive, so index runs from 0 to Count-1, and the list needs at
        // least one entry.
        int index = Random.Range(0, m_textureList.Count);
        string path = "UI/UITexture/LoadingTextures/" + m_textureList[index];
        StartCoroutine(AssetManager.Instance.Down(path, (res) =>
            {
                string assetPath = (string)res;
                var texture = Resource.Load(assetPath) as Texture2D;
                if (texture == null)
                    return;       
				m_uiTexture.mainTexture = texture;
            }, path));
    }

	void OnDestroy(){
		Resources.UnloadUnusedAssets();//防止资源加载涨内存
	}
}
