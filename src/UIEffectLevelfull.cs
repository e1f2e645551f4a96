/*
 * Shows one effect from a set for delayTime seconds. Show activates the first inactive effect and
 * starts a coroutine that hides it again; nothing happens if every effect is active or delayTime
 * is 0 or less. Hide turns all of them off.
 */
using System.Collections;
using UnityEngine;

public class UIEffectLevelfull : MonoBehaviour
{
    public float delayTime;
    public GameObject[] levelFull;

    public void Hide()
    {
        foreach (GameObject effect in this.levelFull)
        {
            effect.gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        GameObject inactiveEffect = null;
        foreach (GameObject effect in this.levelFull)
        {
            if (!effect.activeSelf)
            {
                inactiveEffect = effect;
                break;
            }
        }
        if ((this.delayTime > 0f) && inactiveEffect)
        {
            inactiveEffect.SetActive(true);
            base.StartCoroutine(this.DelayRemove(inactiveEffect));
        }
    }

    private IEnumerator DelayRemove(GameObject go)
    {
        yield return new WaitForSeconds(this.delayTime);
        go.SetActive(false);
    }
}
