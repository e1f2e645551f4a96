using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the first inactive effect from a fixed set and hides it again after delayTime, so
/// overlapping shows use separate objects.
/// </summary>
public class UIEffectLevelfull : MonoBehaviour
{
    public float delayTime;
    public GameObject[] levelFull;

    public void Hide()
    {
        foreach (GameObject obj2 in this.levelFull)
        {
            obj2.gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        GameObject obj2 = null;
        foreach (GameObject obj3 in this.levelFull)
        {
            if (!obj3.activeSelf)
            {
                obj2 = obj3;
                break;
            }
        }
        // Nothing is shown when delayTime is 0 or every object is already active.
        if ((this.delayTime > 0f) && obj2)
        {
            obj2.SetActive(true);
            base.StartCoroutine(this.DelayRemove(obj2));
        }
    }

    private IEnumerator DelayRemove(GameObject go)
    {
        yield return new WaitForSeconds(this.delayTime);
        go.SetActive(false);
    }
}
