/*
 * Scrolls the sprite material's main texture offset each frame at the speeds currently set on the
 * sibling MoveTexture, wrapping each axis back to 0 once it reaches 1.
 */
using UnityEngine;

public class MoveTextureLogic : MonoBehaviour {

	private float fMoveSpeedX = 0.0005f;
	private float fMoveSpeedY = 0.0005f;
	
	private MoveTexture moveTexture;
	
	private float fAccumTimeX;
	
	private float fAccumTimeY;
	
	private float fSaveSpeedX;
	
	private tk2dSprite tk2dsprite;
	
	void Awake()
	{
		moveTexture = GetComponent<MoveTexture>();
	}
	
	void Start()
	{
		tk2dsprite = GetComponent<tk2dSprite>();
		fSaveSpeedX = fMoveSpeedX;
		
		// Starts the x offset from the material's existing offset so scrolling continues where it
		// was. The y offset starts at 0.
		if(tk2dsprite)
			fAccumTimeX = tk2dsprite.CurrentSprite.material.GetTextureOffset("_MainTex").x;
	}
	
	void Update () 
	{
		fMoveSpeedX = moveTexture.MoveSpeedX;
		fMoveSpeedY = moveTexture.MoveSpeedY;
		
		fAccumTimeX += Time.deltaTime * fMoveSpeedX;
		fAccumTimeY += Time.deltaTime * fMoveSpeedY;
		// Wraps to exactly 0 rather than keeping the remainder, so there can be a tiny jump at the
		// wrap.
		if(fAccumTimeX >= 1.0f) { fAccumTimeX = 0f; }
		if(fAccumTimeY >= 1.0f) { fAccumTimeY = 0f; }
	
		if(tk2dsprite)
			tk2dsprite.CurrentSprite.material.SetTextureOffset("_MainTex",new Vector2( fAccumTimeX, fAccumTimeY));
	}
}
