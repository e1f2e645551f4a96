/*
 * Holds an integer ID that is set in the Inspector and can only be read from code.
 */
using UnityEngine;

public class BlackScreenEffectPoint : MonoBehaviour
{
    [SerializeField]
    private int _id;

    public int ID
    {
        get { return _id; }
    }
}
