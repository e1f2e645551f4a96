// Stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts. Its messages
// (Awake, OnEnable, Start, Update, ...) are found by name and called by EngineLoop; it runs
// coroutines and delayed Invoke calls.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnableCalled;
		internal bool m_StartQueued;

		/// <summary>
		/// Only held as a value in this stub, while in Unity false skips the GUI layout pass before
		/// OnGUI.
		/// </summary>
		public bool useGUILayout { get; set; }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = EngineLoop.CallMethod(this, methodName, value, value != null, false) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return EngineLoop.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, methodName, null, null); }
		public void StopCoroutine(IEnumerator routine) { if (routine != null) EngineLoop.StopCoroutines(this, null, routine, null); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) EngineLoop.StopCoroutines(this, null, null, routine); }
		public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, null, null, null); }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
