/*
 * Draws four stacked 100-pixel IMGUI buttons. Three send Initialize, UseUI or UseInGame to obj by
 * SendMessage, and Reset reloads the scene at build index 0.
 */
using UnityEngine;

public class TestGUIButton : MonoBehaviour
{
    public GameObject obj;

    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 100), "Initialize"))
        {
            obj.SendMessage("Initialize");
        }

        if (GUI.Button(new Rect(0, 100, 100, 100), "Use UI"))
        {
            obj.SendMessage("UseUI");
        }

        if (GUI.Button(new Rect(0, 200, 100, 100), "Use InGame"))
        {
            obj.SendMessage("UseInGame");
        }

        if (GUI.Button(new Rect(0, 300, 100, 100), "Reset"))
        {
            Application.LoadLevel(0);
        }
    }
}
