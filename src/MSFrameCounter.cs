/*
 * Sets the target frame rate from frame, and shows the measured frame rate, averaged over
 * refreshTime windows, in an optional text mesh.
 */
using UnityEngine;

public class MSFrameCounter : MonoBehaviour
{
	public float refreshTime=0.5f;
    public float frameCounter;
    public float timeCounter;
    public float lastFramerate;
    public int frame;
    public tk2dTextMesh textMesh;
    
    void Awake()
    {
    	Application.targetFrameRate = frame;	
    }
    // Update is called once per frame
    void Update ()
	{
		if( timeCounter < refreshTime )
		{
			timeCounter += Time.deltaTime;
			frameCounter++;
		}
		else
		{
			 // Example: 30 frames in 0.5 s gives 60.
			 lastFramerate = frameCounter / timeCounter;
			 frameCounter = 0;
			 timeCounter = 0;
			 
			 if(textMesh)
			 {
			 	textMesh.text = Mathf.Round(lastFramerate).ToString();
			 	textMesh.Commit();
			 }
		}
	}
}
