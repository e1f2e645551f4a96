/*
 * Downloads images one at a time and keeps each one by link with a reference count. SnapShot
 * answers at once for an empty or already stored link and otherwise queues a request. Update takes
 * the next request when nothing is loading and advances the download one step per frame.
 * getImageFromInternet reads through WWWCache, stores the texture or the default one on error, and
 * calls back. GiveupPhoto and DeletePhoto cancel requests and release references, destroying
 * textures whose count reaches zero.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GPhotoShop : GUnitySingleton<GPhotoShop> 
{
	[SerializeField] public Texture defaulttex;
	private WWW					www;
	private WWWCache 			cache = new WWWCache();
	private Dictionary<string, PHOTO> 	photoList = new Dictionary<string, PHOTO>();
	private List<CUSTOMMER> 	m_custommerList = new List<CUSTOMMER>();
	
	private class CUSTOMMER
	{
		public Transform trans;
		public string link;
		public Action<Texture> callback;
	}
	
	private struct PHOTO
	{
		public int count;
		public Texture mat;				
	}
	
	public Camera 		m_photographer;
	private CUSTOMMER 	m_curCustommer;

	// 이 2개는 snapshooter나 foritem이 null로 세팅되면 멈추는 기존 코드가 있기 때문에 있다.
	// 다만 Sinkout 에서 진짜 SnapShoter 코드는 대체한다.
	private IEnumerator m_ImageLoadEnum;
	private IEnumerator m_SnapShotEnum;
	
	/// <summary>
	/// Counts only queued requests; the request being downloaded has already been removed from the
	/// list, so this can be true mid-download.
	/// </summary>
	public bool IsDone { get { return m_custommerList.Count <= 0; } }
	public int DownloadingCount { get { return m_custommerList.Count; } }
	
	public Texture GetPhoto(string ID)
	{
		if (photoList.ContainsKey( ID ))
			return photoList[ID].mat;
		
		return null;
	}
	
	/// <summary>
	/// Keeps only the entry for ID without destroying the other textures; the dictionary indexer
	/// throws KeyNotFoundException if ID is absent.
	/// </summary>
	public void CleanUp(string ID)
	{
		PHOTO store = photoList[ID];
		photoList.Clear();
		photoList.Add (ID, store);
	}
	
	void OnDestroy()
	{			
		foreach(PHOTO each in photoList.Values) 
		{
			if(each.mat != defaulttex)
			{
				Destroy(each.mat);
			}
		}		
	}
	
	IEnumerable getImageFromInternet(CUSTOMMER custommer)
	{		
		string newurl = cache.CacheUrl(custommer.link);
		if(string.IsNullOrEmpty(newurl))
		{
			newurl = custommer.link;
		}
		
		www = new WWW(newurl);
		
		while(!www.isDone)
		{
			yield return 0;
		}
		
		Texture mat = null;
		
		if(string.IsNullOrEmpty(www.error))
		{
			// 중복 로딩 차단 포토가 있는 곳은 캐시하지 않는다.
			if(!cache.HasCache(custommer.link))
			{
				cache.WriteCache(www);	
			}
			
			// If two requests for one link were queued before either finished, the first adds the
			// entry with count 1 and the second reuses that texture without raising the count.
			if(photoList.ContainsKey(custommer.link))
			{
				mat = photoList[custommer.link].mat;				
			}
			else
			{				
				PHOTO tmpPhoto = default(PHOTO);
				mat = www.texture;
				tmpPhoto.mat = mat;
				tmpPhoto.count = 1;
				photoList.Add(custommer.link, tmpPhoto);				
			}						
			
		}
		else
		{
			// 다운로드가 이미 등록 되어있으면...
			if(photoList.ContainsKey(custommer.link))
			{
				mat = photoList[custommer.link].mat;				
			}
			else
			{
				// A failed link stores the default texture with count 1, so later SnapShot calls
				// for it return that texture without retrying.
				PHOTO tmpPhoto = default(PHOTO);
				mat = defaulttex;
				tmpPhoto.mat = mat;
				tmpPhoto.count = 1;
				photoList.Add(custommer.link, tmpPhoto);				
			}						
		}
		
		if(custommer.callback != null) custommer.callback(mat);
	}
	
	void Update()
	{
		if(m_custommerList.Count > 0)
		{
			// 스냅샷이 아니거나 포토가 링크가 ""로 되어있으면...
			if(m_SnapShotEnum == null && m_ImageLoadEnum == null)
			{	
				// A request is dequeued only when no load is running, and the new enumerator is
				// stepped in this same frame.
				m_curCustommer = m_custommerList[0];
				m_custommerList.RemoveAt(0);			
				m_ImageLoadEnum = getImageFromInternet(m_curCustommer).GetEnumerator();
			}
		}
		
		if(m_ImageLoadEnum != null)
			if(!m_ImageLoadEnum.MoveNext())
				m_ImageLoadEnum = null;
		
		if(m_SnapShotEnum != null)
			if(!m_SnapShotEnum.MoveNext())
				m_SnapShotEnum = null;	
	}

	public void SnapShot(Transform trans, string link, Action<Texture> callback)
	{
		// Callbacks here run synchronously, before SnapShot returns, and an empty link is never
		// counted.
		if(string.IsNullOrEmpty(link))
		{
			callback(defaulttex);
		}
		else if (photoList.ContainsKey(link))
		{
			PHOTO tmpPhoto = photoList[link];
			// Each SnapShot on a stored link raises its count, which one DeletePhoto call
			// balances.
			tmpPhoto.count++;
			photoList[link] = tmpPhoto;			
			callback(photoList[link].mat);
		}
		else
		{
			CUSTOMMER newcustommer = new CUSTOMMER();
			newcustommer.trans = trans;
			newcustommer.callback = callback;
			newcustommer.link = link;						
			m_custommerList.Add(newcustommer);
		}
		
	}
	
	public void GiveupPhoto(Transform trans, string link)
	{
		if(m_curCustommer != null &&
			m_curCustommer.trans == trans)
		{
			if(www != null && !www.isDone)
			{
				www.Dispose();
			}
			
			m_ImageLoadEnum = null;
			www = null;
			m_curCustommer = null;
		}
		else
		{
			// Matches by link, so every queued request for that link is dropped, including those
			// from other transforms.
			m_custommerList.RemoveAll(delegate (CUSTOMMER rhs) { return rhs.link == link; });
		}		
	}
	
	public void DeletePhoto(string link, GameObject obj)
	{
		// 텍스춰가 25개 이하면 재사용을 위해 지우지 않는다.
		if(photoList.Count < 25)
		{
			return;
		}
		
		if(string.IsNullOrEmpty(link))
		{
			return;
		}
		
		if(photoList.ContainsKey(link))
		{
			PHOTO tmpPhoto = photoList[link];
			tmpPhoto.count--;
			photoList[link] = tmpPhoto;
			
			if(tmpPhoto.count <= 0)
			{
				// 아직 삭제할때 index elment load중이면 cancel 하고 진행.
				if(m_curCustommer != null && m_curCustommer.link == link)
				{
					if(www != null && !www.isDone)
					{
						www.Dispose();
					}
					
					m_ImageLoadEnum = null;
					www = null;
				}
				
				if(photoList[link].mat != defaulttex)
					Destroy(photoList[link].mat);
				
				// remove or keeping cache data
				photoList.Remove(link);				
				
				m_custommerList.RemoveAll(delegate (CUSTOMMER rhs) { return rhs.link == link; });
			}
		}		
	}
	
	public void DeleteToCache(string link)
	{
		// Clears only the WWWCache entry; the texture held in photoList stays.
		cache.RemoveCahce(link);		
	}
}
