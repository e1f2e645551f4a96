/*
 * Downloads and instantiates the listed resources one after another on Awake, then unloads them on
 * destroy. Each download's callback loads the asset through Resource.Load, instantiates it at the
 * origin without the "(Clone)" suffix, and only then starts the next entry.
 */
#pragma warning disable 0168
#pragma warning restore 0219

using UnityEngine;

#pragma warning disable 0618

public class UILoaderHelper : MonoBehaviour
{
    public string[] resList;

    public void Awake()
    {
        if (resList != null && resList.Length > 0)
        {
            InitRes(0);
        }
    }

    private void InitRes(int i)
    {
        if (i >= resList.Length)
        {
            return;
        }

        StartCoroutine(AssetManager.Instance.Down(resList[i], delegate (object userData)
        {
            string url = (string)userData;
            Object objce = Resource.Load(url);
            if(objce != null)
            {
                Object obj = Object.Instantiate(objce, Vector3.zero, Quaternion.identity);
                obj.name = obj.name.Replace("(Clone)", string.Empty);
            }

            // Recursing from the callback keeps downloads sequential; the chain goes on even when
            // an asset failed to load.
            InitRes(i + 1);
        }, resList[i]));
    }
    private void OnDestroy()
    {
        if (resList != null && resList.Length > 0)
        {
            for (int i = 0; i < resList.Length;i++ )
            {
                Resource.UnloadAsset(resList[i], false);
            }
        }
    }
}
