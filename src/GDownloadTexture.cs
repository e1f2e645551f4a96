/*
 * Shows a remotely loaded image on the UITexture of this GameObject. Refresh asks the GPhotoShop
 * singleton for url, and its callback LoadDone stores the texture. SetTexture then applies it,
 * resizes it to pixel-perfect when asked, and raises CompleteDownload. OnDestroy cancels a pending
 * request and releases one reference. SetFaceTexture finds the component on an object or on its
 * first child.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UITexture))]
public class GDownloadTexture : MonoBehaviour 
{
	public string url;
	public bool DontDestroyMaterial;
	public bool MakePixelPerfect;
	
	private Texture _tex;

	public Texture Tex
	{
		get { return _tex; }
	}

	public Action<GDownloadTexture> CompleteDownload;

	void OnEnable()
	{
		SetTexture();
	}

	void OnDisable()
	{
		_tex = null;	
	}

	public void Refresh()
	{
		GUnitySingleton<GPhotoShop>.instance.SnapShot(this.transform, url, LoadDone);
	}

	void LoadDone(Texture tex)
	{
		_tex = tex;
		SetTexture();
	}

	void SetTexture()
	{
		if(Tex != null)
		{
			UITexture texture = GetComponent<UITexture>();
			if(texture != null)
			{
				texture.mainTexture = Tex;
				texture.MarkAsChanged();
				
				// 뷰티 샵 텍스춰 처럼 리사이징 되면 안되는 텍스춰에 반드시 사용 해야 한다.
				if(MakePixelPerfect)
				{
					texture.MakePixelPerfect();
				}
			}			
			
			// Fires only after a non-null texture was stored, even when no UITexture is found.
			if(CompleteDownload != null) CompleteDownload(this);
		}	
	}

	void OnDestroy()
	{
		if(GUnitySingleton<GPhotoShop>.instance != null)
		{
			GUnitySingleton<GPhotoShop>.instance.GiveupPhoto(transform, url);
			GUnitySingleton<GPhotoShop>.instance.DeletePhoto(url, gameObject);
		}
	}

	public static void SetFaceTexture(GameObject obj, string link)
	{
		GDownloadTexture download = obj.GetComponent<GDownloadTexture>();
		if(download == null)
		{
			GDownloadTexture[] tmpArray = obj.GetComponentsInChildren<GDownloadTexture>(true);
			if(tmpArray != null && tmpArray.Length > 0)
			{
				download = tmpArray[0];
			}
		}

		// An empty or null link always triggers a refresh, which GPhotoShop answers at once with
		// its default texture.
		if(download != null)
		{
			// 링크가 NULL 이거나 현재 링크와 다르거나 하면 변경
			if(download.url != link || link == null || string.IsNullOrEmpty(link))
			{
				download.url = link;
				download.Refresh();
			}
		}
	}
}
