/*
 * Moves the object left at _moveSpeed units per second and jumps it back to firstX once local x is
 * below -700, making a looping band.
 */
using UnityEngine;

public class UIMoveTexture : MonoBehaviour
{
    public float _moveSpeed;
    public float firstX;

    private void Start()
    {
    }

    private void Update()
    {
        if (base.transform.localPosition.x < -700f)
        {
            base.transform.localPosition = new Vector3(this.firstX, base.transform.localPosition.y, base.transform.localPosition.z);
        }
        else
        {
            base.transform.Translate(new Vector3((-Time.deltaTime * this._moveSpeed), 0f, 0f));
        }
    }
}
