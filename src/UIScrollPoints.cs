/*
 * Drives a row of page-indicator sprites. ShowMax sets how many are visible, and SetChangeIndex
 * switches one point to the selected sprite name and the previously selected point back to the
 * normal name. Reset runs on enable and whenever ShowMax is set; it shows the first ShowMax
 * points, applies the normal sprite when one is set, and repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIScrollPoints : MonoBehaviour {

    public List<UISprite> pointList;

    public UIGrid pointGrid;

    /// <summary>
    /// Stays 0 until ShowMax is set, so a Reset from OnEnable before then hides every point.
    /// </summary>
    private int showMax;

    private string spriteNormal = string.Empty;

    private string spriteSelect = string.Empty;

    private int selectIndex = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public int ShowMax
    {
        set
        {
            showMax = value;
            // Clamped to between 1 and the number of points. With 5 points, 0 becomes 1 and 8
            // becomes 5.
            showMax = Mathf.Max(Mathf.Min(showMax, pointList.Count), 1);
            Reset();
        }
        get
        {
            return showMax;
        }
    }


    public string SpriteNormal
    {

        set
        {
            spriteNormal = value;
        }
        get
        {
            return spriteNormal;
        }
    }


    public string SpriteSelect
    {
        set
        {
            spriteSelect = value;
        }
        get
        {
            return spriteSelect;
        }
    }

    void OnEnable()
    {
        Reset();
    }

    void OnDisable()
    {
        // Forgetting the selection stops the next SetChangeIndex from restoring an old point.
        // Reset on enable already puts visible points back to the normal sprite when one is set.
        selectIndex = -1;
    }


    public void SetChangeIndex(int index)
    {
        // Negative indices become 0 and larger ones wrap around the whole list, not just ShowMax.
        // With 5 points, index 7 selects point 2. pointList must not be empty, because the modulo
        // divides by its count.
        if (index < 0)
            index = 0;

        index %= pointList.Count;


        if(selectIndex >= 0)
        {
            UISprite selUis = pointList[selectIndex];
            selUis.spriteName = SpriteNormal;
            selUis.MakePixelPerfect();
        }

        selectIndex = index;
        UISprite currUis = pointList[selectIndex];
        currUis.spriteName = SpriteSelect;
        currUis.MakePixelPerfect();


    }

    private void Reset()
    {
        for(int i=0;i<pointList.Count;i++)
        {
            UISprite uis = pointList[i];
            if(i < ShowMax)
            {
                uis.gameObject.SetActive(true);

                if(!string.IsNullOrEmpty(SpriteNormal))
                {
                    uis.spriteName = SpriteNormal;
					uis.MakePixelPerfect();
                }
               
            }
            else
            {
                uis.gameObject.SetActive(false);
            }
        }

        pointGrid.Reposition();
    }

}
