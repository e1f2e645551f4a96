/*
 * A MonoBehaviour whose OnGUI callback has an empty body, so it draws nothing.
 */
using UnityEngine;

public class Test : MonoBehaviour {

    void OnGUI()
    {
    }
 }
