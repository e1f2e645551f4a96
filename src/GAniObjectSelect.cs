/*
 * Keeps at most one object of allObjectList active: Awake hides them all, and setAniActive shows
 * the one at the index and hides the rest.
 */
using UnityEngine;

public class GAniObjectSelect : MonoBehaviour {
    public System.Collections.Generic.List<GameObject> allObjectList = new System.Collections.Generic.List<GameObject>();

    void Awake()
    {
        foreach (GameObject obj in allObjectList)
        {
            obj.SetActive(false);
        }

    }
    public int getAniListLen() { return allObjectList.Count; }
    public void setAniActive(int index)
    {
        // Any index outside 0 to Count-1 hides every object.
        for(int i=0;i< allObjectList.Count; i++)
        {
            if(i == index)
            {
                allObjectList[i].SetActive(true);
            }
            else
            {
                allObjectList[i].SetActive(false);
            }
        }
    }
}
