/*
 * Lets Lua scripts attach callbacks to NGUI clicks and toggles on a view and remembers the Lua
 * functions that have fired, so ClearClick can dispose them; it also forwards custom events to Lua
 * and shows or hides panels.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
public class GView : GLuaBehaviour
{
    List<LuaInterface.LuaFunction> buttons = new List<LuaInterface.LuaFunction>();

    public void AddClick(GameObject go, LuaInterface.LuaFunction luafunc)
    {
        if (go == null) return;
        // Assigns onClick, replacing any earlier handler on that object, while the other Add
        // methods append; the callback receives go, the registered object.
        UIEventListener.Get(go).onClick = delegate(GameObject o)
        {
            luafunc.Call(go);
            // A function is recorded only after it fires, and once per firing, so functions never
            // clicked are not disposed by ClearClick.
            buttons.Add(luafunc);
        };
    }

    // <summary>
    /// 添加按键方式点击事件
    /// </summary>
    public void AddButtonClick(GameObject go, LuaInterface.LuaFunction luafunc)
    {
        if (go == null) return;
        if (go.GetComponent<UIButton>() == null) return;
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {
            luafunc.Call();
            buttons.Add(luafunc); }));
    }
    // <summary>
    /// 添加按键方式点击事件
    /// </summary>
    public void AddButtonClickWithData(GameObject go, LuaInterface.LuaFunction luafunc,GameObject data)
    {
        if (go == null) return;
        if (go.GetComponent<UIButton>() == null) return;
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
        {
            luafunc.Call(data);
            buttons.Add(luafunc);
        }));
    }

    public void AddToggleSwitch(GameObject go, LuaInterface.LuaFunction luafunc, GameObject data)
    {
        if (go == null) return;
        if (go.GetComponent<UIToggle>() == null) return;
        go.GetComponent<UIToggle>().onChange.Add(new EventDelegate(delegate ()
        {
            luafunc.Call(data);
            buttons.Add(luafunc);
        }));
    }

    /// <summary>
    /// 清除点击事件
    /// </summary>
    public void ClearClick()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i] != null)
            {
                buttons[i].Dispose();
                // Entries are set to null rather than removed, so the list keeps its count and a
                // second call skips them.
                buttons[i] = null;
            }
        }
    }
    public void OnEvent(CustomEvent e)
    {
        CallMethod("OnEvent", e);
    }

    protected void OnDestroy()
    {
        // Drops the LuaManager reference inherited from GLuaBehaviour.
        LuaManager = null;
    }

    public void ShowPanel(GameObject go)
    {
        if (go != null)
        {
            go.SetActive(true);
        }
    }
    public void ClosePanel(GameObject go)
    {
        if (go != null)
        {
            go.SetActive(false);
        }
    }
}
