/*
 * Scrolls and fades tk2d sprites. Awake makes sure a MoveTextureLogic sits on the same object;
 * that component reads MoveSpeedX and MoveSpeedY every frame to shift the texture offset. The fade
 * methods run named coroutines that step the sprite alpha and pass the same fade on to any direct
 * child that has its own MoveTexture, which then passes it on to its own children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveTexture : MonoBehaviour 
{
	public float MoveSpeedX = 0.0001f;
	public float MoveSpeedY = 0;
	
	
	private tk2dSprite m_sprite;
	/// <summary>
	/// Holds only direct children, found once in Awake; deeper levels are reached when each child
	/// forwards the fade.
	/// </summary>
	private List<MoveTexture> m_aChildMoveTex;	//孩子赢用来处理隐藏和和出现
	
	void Awake()
	{
		if(null == gameObject.GetComponent<MoveTextureLogic>())
		{
			gameObject.AddComponent<MoveTextureLogic>();
		}

		m_sprite = GetComponent<tk2dSprite>();
		m_aChildMoveTex = new List<MoveTexture>();
		
		for(int i=0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).gameObject.GetComponent<MoveTexture>())
			{
				m_aChildMoveTex.Add(transform.GetChild(i).gameObject.GetComponent<MoveTexture>());
			}
		}
	}
	
	void Update () 
	{
		
	}
	
	public void StartFadeIn(float i_fTime)
	{
		// The opposite fade is stopped by name first, so the two coroutines never write the alpha
		// at the same time.
		StopCoroutine("BeginFadeOut");
		StartCoroutine("BeginFadeIn",i_fTime);
		
		foreach(var P in m_aChildMoveTex)
		{
			P.StartFadeIn(i_fTime);
		}
	}
	
	public void StartFadeOut(float i_fTime)
	{
		StopCoroutine("BeginFadeIn");
		StartCoroutine("BeginFadeOut",i_fTime);
		
		foreach(var P in m_aChildMoveTex)
		{
			P.StartFadeOut(i_fTime);
		}
	}
	
	IEnumerator BeginFadeOut(float i_fTime)
	{
		Color curColor = Color.white;
		
		if(m_sprite)
		{
			m_sprite.color = curColor;
		}
		
		while(curColor.a > 0)
		{
			// A fade takes about 100 steps of 1/t/100 in alpha, each t/100 seconds long. For t = 2
			// that is a step of 0.005 every 0.02 s.
			curColor.a -= 1/i_fTime/100;
			
			if(m_sprite)
			{
				m_sprite.color = curColor;
			}
			
			yield return new WaitForSeconds(i_fTime/100);
		}
		
		// After fading out, the object is deactivated and the alpha is put back to 1, so it shows
		// opaque when it is next enabled.
		gameObject.SetActive(false);
		curColor.a = 1;
		
		if(m_sprite)
		{
			m_sprite.color = curColor;
		}
		
		yield return true;
	}
	
	IEnumerator BeginFadeIn(float i_fTime)
	{
		Color curColor = Color.white;
		curColor.a = 0;
		
		if(m_sprite)
		{
			m_sprite.color = curColor;
		}
		
		while(curColor.a<1)
		{
			curColor.a += 1/i_fTime/100;
			
			if(m_sprite)
			{
				m_sprite.color = curColor;
			}
			
			yield return new WaitForSeconds(i_fTime/100);
		}
		
		// Clamps the alpha, because the last step can overshoot 1.
		curColor.a = 1;
		
		if(m_sprite)
		{
			m_sprite.color = curColor;
		}
		
		yield return true;
	}
}
