// Stand-in for the Unity engine: the player's frame loop, driven by the host program and the tests.
// Each Step is one frame of fixed length (FrameTime) so runs repeat exactly: pending Start calls,
// FixedUpdate passes at Time.fixedDeltaTime (each followed by Physics.Simulate), Update, Invoke
// calls and coroutines, LateUpdate, the cameras' rendering (nothing is drawn: the scripts on each
// enabled camera get OnPostRender), end-of-frame coroutines, pending Destroys and level loads.
// It also sends the scripts' messages (found by name through reflection, like the engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>
		/// Every frame advances time by exactly this length, unlike Unity, where deltaTime follows
		/// the measured time of each frame.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		const double FrameSeconds = 1.0 / 30.0;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Object> s_OtherObjects = new List<Object>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> s_Scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly List<PendingLoad> s_Loads = new List<PendingLoad>();
		static bool s_Dirty;

		// errors and exceptions logged through Debug since the last Reset (for tests)
		public static readonly List<string> LoggedErrors = new List<string>();

		// raised by Reset so that other stand-ins can clear their own state
		public static event Action Resetting;

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float rate;
			public bool cancelled;
		}

		class PendingLoad
		{
			public int index;
			public bool additive;
			public AsyncOperation op;
		}

		enum Phase { Fixed, Update, EndOfFrame }

		// ---- driving ----
		public static void Step()
		{
			Time.s_FrameCount++;
			Time.s_UnscaledDeltaTime = FrameTime;
			Time.s_UnscaledTime += FrameSeconds;
			Time.s_DeltaTime = FrameTime * Time.s_TimeScale;
			Time.s_Time += FrameSeconds * Time.s_TimeScale;

			RunStarts();
			while (Time.s_FixedTime + Time.s_FixedDeltaTime <= Time.s_Time + 1E-06)
			{
				Time.s_FixedTime += Time.s_FixedDeltaTime;
				Time.s_InFixedStep = true;
				try
				{
					CallAll("FixedUpdate");
					try { Physics.Simulate(); }
					catch (Exception e) { Debug.LogException(e); }
					PumpCoroutines(Phase.Fixed);
				}
				finally { Time.s_InFixedStep = false; }
				RunStarts();
			}
			CallAll("Update");
			PumpInvokes();
			PumpCoroutines(Phase.Update);
			RunStarts();
			CallAll("LateUpdate");
			Render();
			PumpCoroutines(Phase.EndOfFrame);
			ProcessDestroys();
			ProcessLoads();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		// runs frames until the given (unscaled) time has passed
		public static void RunSeconds(float seconds)
		{
			Run((int)Math.Ceiling(seconds / FrameTime - 1E-04));
		}

		// steps until the condition holds (checked before each frame); false if maxFrames ran out
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		// destroys every scene object (prefabs registered with Resources stay), clears the loop and time
		public static void Reset()
		{
			if (Resetting != null) Resetting();
			foreach (GameObject go in new List<GameObject>(s_Objects))
			{
				if (go.m_Destroyed || go.IsAsset || go.transform.m_Parent != null) continue;
				try { DestroyNow(go); } catch (Exception e) { Console.WriteLine(e); }
			}
			s_StartQueue.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_Loads.Clear();
			s_OtherObjects.Clear();
			LoggedErrors.Clear();
			Time.s_Time = Time.s_UnscaledTime = Time.s_FixedTime = Time.s_LevelLoadTime = 0;
			Time.s_DeltaTime = Time.s_UnscaledDeltaTime = 0f;
			Time.s_TimeScale = 1f;
			Time.s_FixedDeltaTime = 0.02f;
			Time.s_FrameCount = 0;
			Random.seed = 1;
			Application.s_LoadedLevel = 0;
			Application.s_LoadedLevelName = "";
			Application.s_Quitting = false;
		}

		// ---- scenes ----
		public static void RegisterScene(int index, string name, Action build)
		{
			s_Scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int SceneCount
		{
			get
			{
				int n = 0;
				foreach (int i in s_Scenes.Keys) if (i + 1 > n) n = i + 1;
				return n;
			}
		}

		internal static int SceneIndex(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> kv in s_Scenes)
				if (kv.Value.Key == name) return kv.Key;
			return -1;
		}

		internal static bool IsLoading { get { return s_Loads.Count > 0; } }

		internal static AsyncOperation QueueLoad(int index, bool additive)
		{
			if (!s_Scenes.ContainsKey(index))
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered with EngineLoop.RegisterScene");
				return null;
			}
			PendingLoad l = new PendingLoad();
			l.index = index;
			l.additive = additive;
			l.op = new AsyncOperation();
			s_Loads.Add(l);
			return l.op;
		}

		// loads a registered level now (the host's first scene)
		public static void LoadScene(int index)
		{
			if (QueueLoad(index, false) != null) ProcessLoads();
		}

		static void ProcessLoads()
		{
			while (s_Loads.Count > 0)
			{
				PendingLoad l = s_Loads[0];
				if (!l.op.allowSceneActivation) { l.op.m_Progress = 0.9f; return; }
				s_Loads.RemoveAt(0);
				if (!l.additive)
				{
					foreach (GameObject go in new List<GameObject>(s_Objects))
						if (!go.m_Destroyed && !go.IsAsset && go.transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
				}
				KeyValuePair<string, Action> scene = s_Scenes[l.index];
				if (!l.additive)
				{
					Application.s_LoadedLevel = l.index;
					Application.s_LoadedLevelName = scene.Key;
					Time.s_LevelLoadTime = Time.s_Time;
				}
				try { if (scene.Value != null) scene.Value(); }
				catch (Exception e) { Debug.LogException(e); }
				l.op.m_Progress = 1f;
				l.op.m_IsDone = true;
				if (!l.additive)
				{
					foreach (MonoBehaviour mb in new List<MonoBehaviour>(s_Behaviours))
						if (mb.m_EnableCalled && !mb.m_Destroyed) CallMessage(mb, "OnLevelWasLoaded", l.index, true, out _);
				}
			}
		}

		// ---- objects ----
		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}

		static void ProcessDestroys()
		{
			if (s_Destroys.Count == 0) return;
			List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
			for (int i = s_Destroys.Count - 1; i >= 0; i--)
				if (s_Destroys[i].Value <= Time.s_Time + 1E-05) { due.Insert(0, s_Destroys[i]); s_Destroys.RemoveAt(i); }
			foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if (c is Transform) { Debug.LogError("Destroying the Transform component is not permitted. Destroy the GameObject instead."); return; }
			if (c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (mb.m_EnableCalled) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable", null, false, out _); }
					if (mb.m_Awoken) CallMessage(mb, "OnDestroy", null, false, out _);
					ForgetBehaviour(mb);
					s_Behaviours.Remove(mb);
				}
				c.m_Destroyed = true;
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
			s_OtherObjects.Remove(obj);
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform t in go.transform.m_Children) Collect(t.gameObject, all);
		}

		static readonly HashSet<GameObject> s_Dying = new HashSet<GameObject>();

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed || s_Dying.Contains(go)) return;
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all) s_Dying.Add(g);
			try
			{
				foreach (GameObject g in all)
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_EnableCalled) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable", null, false, out _); }
					}
				foreach (GameObject g in all)
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy", null, false, out _);
					}
			}
			finally
			{
				Transform t = go.transform;
				if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
				foreach (GameObject g in all)
				{
					s_Dying.Remove(g);
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null) ForgetBehaviour(mb);
					}
				}
				s_Objects.RemoveAll(g => g.m_Destroyed);
				s_Behaviours.RemoveAll(b => b.m_Destroyed);
			}
		}

		static void ForgetBehaviour(MonoBehaviour mb)
		{
			foreach (Coroutine c in s_Coroutines) if (ReferenceEquals(c.m_Owner, mb)) c.m_Done = true;
			foreach (InvokeEntry e in s_Invokes) if (ReferenceEquals(e.target, mb)) e.cancelled = true;
			s_Dirty = true;
		}

		// Awake, OnEnable and OnDisable as the object's active state and the script's enabled state say
		internal static void RefreshActivation(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) RefreshBehaviour(mb);
			}
			foreach (Transform t in go.transform.m_Children.ToArray()) RefreshActivation(t.gameObject);
		}

		internal static void RefreshBehaviour(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || mb.m_GameObject == null) return;
			GameObject go = mb.m_GameObject;
			if (!mb.m_Awoken && go.activeInHierarchy)
			{
				mb.m_Awoken = true;
				CallMessage(mb, "Awake", null, false, out _);
				if (mb.m_Destroyed) return;
			}
			bool active = go.activeInHierarchy;
			bool run = active && mb.m_Enabled && mb.m_Awoken;
			if (run && !mb.m_EnableCalled)
			{
				mb.m_EnableCalled = true;
				CallMessage(mb, "OnEnable", null, false, out _);
				if (!mb.m_Started && !mb.m_StartQueued) { mb.m_StartQueued = true; s_StartQueue.Add(mb); }
			}
			else if (!run && mb.m_EnableCalled)
			{
				mb.m_EnableCalled = false;
				CallMessage(mb, "OnDisable", null, false, out _);
			}
			if (!active && !go.m_Destroyed)
				foreach (Coroutine c in s_Coroutines) if (ReferenceEquals(c.m_Owner, mb)) { c.m_Done = true; s_Dirty = true; }
		}

		static void RunStarts()
		{
			while (s_StartQueue.Count > 0)
			{
				MonoBehaviour[] batch = s_StartQueue.ToArray();
				s_StartQueue.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.m_StartQueued = false;
					if (mb.m_Destroyed || mb.m_Started || !mb.m_EnableCalled) continue;
					mb.m_Started = true;
					CallMessage(mb, "Start", null, false, out _);
				}
			}
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), message, null, false);
				if (m != null) Invoke(mb, m, null, false);
			}
		}

		// after each enabled camera has rendered, the scripts on it get OnPostRender
		static void Render()
		{
			// OnPostRender is the only rendering message sent here; Unity also sends OnPreRender,
			// OnRenderObject and OnGUI around rendering, and the shown loop calls none of them.
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), "OnPostRender", null, false);
				if (m == null) continue;
				Camera cam = mb.GetComponent<Camera>();
				if (cam != null && cam.enabled) Invoke(mb, m, null, false);
			}
		}

		// ---- messages ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();

		static MethodInfo[] MethodsNamed(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName)) { byName = new Dictionary<string, MethodInfo[]>(); s_Methods[type] = byName; }
			MethodInfo[] r;
			if (byName.TryGetValue(name, out r)) return r;
			List<MethodInfo> list = new List<MethodInfo>();
			// static methods of the script take messages too, as in the engine (SDKManager.onPayResult)
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			r = list.ToArray();
			byName[name] = r;
			return r;
		}

		static MethodInfo FindMethod(Type type, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = MethodsNamed(type, name);
			if (ms.Length == 0) return null;
			if (hasArg)
				foreach (MethodInfo m in ms)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (p[0].ParameterType.IsInstanceOfType(arg) || (arg == null && !p[0].ParameterType.IsValueType))) return m;
				}
			foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) return m;
			if (!hasArg) return ms[0];
			return null;
		}

		static object Invoke(MonoBehaviour target, MethodInfo m, object arg, bool autoCoroutine)
		{
			object[] args = null;
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 1)
			{
				object a = arg;
				if (a == null && p[0].ParameterType.IsValueType) a = Activator.CreateInstance(p[0].ParameterType);
				args = new[] { a };
			}
			object result;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			catch (ArgumentException e) { Debug.LogException(e); return null; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null && m.ReturnType != typeof(void) && typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && autoCoroutine)
				StartCoroutine(target, routine, m.Name);
			return result;
		}

		// calls a message on one script; an IEnumerator result is run as a coroutine
		internal static bool CallMessage(MonoBehaviour target, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			MethodInfo m = FindMethod(target.GetType(), name, arg, hasArg);
			if (m == null) return false;
			result = Invoke(target, m, arg, true);
			return true;
		}

		// calls a method by name and returns its result (StartCoroutine(string), Invoke)
		internal static object CallMethod(MonoBehaviour target, string name, object arg, bool hasArg, bool autoCoroutine)
		{
			MethodInfo m = FindMethod(target.GetType(), name, arg, hasArg);
			if (m == null) return null;
			return Invoke(target, m, arg, autoCoroutine);
		}

		// sends a message to every script of an active object (disabled scripts too, as the engine does)
		internal static bool SendToObject(GameObject go, string name, object arg, bool hasArg)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed) continue;
				object r;
				received |= CallMessage(mb, name, arg, hasArg, out r);
			}
			return received;
		}

		// sends an application message (OnApplicationPause, OnApplicationQuit, ...) to every live script
		public static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Awoken) continue;
				object r;
				CallMessage(mb, message, arg, arg != null, out r);
			}
		}

		// a script's constructor and field initializers may not make GameObjects, as in the engine
		static int s_ScriptsBuilding;
		internal static bool IsBuildingScript { get { return s_ScriptsBuilding > 0; } }
		internal static Component NewComponent(Type type)
		{
			s_ScriptsBuilding++;
			try { return (Component)Activator.CreateInstance(type, true); }
			finally { s_ScriptsBuilding--; }
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (s_TypesByName.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type c in types)
					if (c != null && (c.FullName == name || c.Name == name) && typeof(Component).IsAssignableFrom(c)) { t = c; break; }
				if (t != null) break;
			}
			s_TypesByName[name] = t;
			return t;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.m_Destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Routine = routine;
			c.m_MethodName = methodName;
			c.m_Stack.Push(routine);
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine, Coroutine handle)
		{
			foreach (Coroutine c in s_Coroutines)
			{
				if (!ReferenceEquals(c.m_Owner, owner) || c.m_Done) continue;
				if (methodName != null && c.m_MethodName != methodName) continue;
				if (routine != null && c.m_Routine != routine) continue;
				if (handle != null && c != handle) continue;
				c.m_Done = true;
				s_Dirty = true;
			}
		}

		static void Advance(Coroutine c)
		{
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.m_Done = true; break; }
				if (c.m_Done) break;
				if (!more)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) { c.m_Done = true; break; }
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator && !(cur is CustomYieldInstruction) && WaitState(cur) == null)
				{
					c.m_Stack.Push((IEnumerator)cur);
					continue;
				}
				c.m_Wait = cur;
				c.m_YieldFrame = Time.s_FrameCount;
				WaitForSeconds w = cur as WaitForSeconds;
				if (w != null) c.m_ResumeAt = Time.time + w.m_Seconds;
				return;
			}
			s_Dirty = true;
		}

		static readonly Dictionary<Type, PropertyInfo> s_WaitProps = new Dictionary<Type, PropertyInfo>();

		// objects yielded with an isDone / keepWaiting state: true while they keep the coroutine waiting
		static bool? WaitState(object o)
		{
			CustomYieldInstruction cy = o as CustomYieldInstruction;
			if (cy != null) return cy.keepWaiting;
			AsyncOperation op = o as AsyncOperation;
			if (op != null) return !op.isDone;
			WWW www = o as WWW;
			if (www != null) return !www.isDone;
			Type t = o.GetType();
			PropertyInfo p;
			if (!s_WaitProps.TryGetValue(t, out p))
			{
				// A yielded object of another type that has a readable bool keepWaiting, isDone or
				// IsDone property holds the coroutine by that value here; in Unity, a yielded
				// object that is not one of its yield instructions resumes the coroutine on the
				// next frame, whatever properties it has.
				p = t.GetProperty("keepWaiting") ?? t.GetProperty("isDone") ?? t.GetProperty("IsDone");
				if (p != null && (p.PropertyType != typeof(bool) || !p.CanRead)) p = null;
				s_WaitProps[t] = p;
			}
			if (p == null) return null;
			bool v = (bool)p.GetValue(o, null);
			return p.Name == "keepWaiting" ? v : !v;
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (w is WaitForFixedUpdate) return phase == Phase.Fixed;
			if (phase != Phase.Update || Time.s_FrameCount <= c.m_YieldFrame) return false;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= c.m_ResumeAt;
			Coroutine other = w as Coroutine;
			if (other != null) return other.m_Done;
			bool? waiting = WaitState(w);
			return waiting != true;
		}

		static void PumpCoroutines(Phase phase)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				MonoBehaviour o = c.m_Owner;
				if (o.m_Destroyed || !o.gameObject.activeInHierarchy) { c.m_Done = true; s_Dirty = true; continue; }
				if (!Ready(c, phase)) continue;
				c.m_Wait = null;
				Advance(c);
			}
			if (s_Dirty)
			{
				s_Coroutines.RemoveAll(c => c.m_Done);
				s_Invokes.RemoveAll(e => e.cancelled);
				s_Dirty = false;
			}
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			InvokeEntry e = new InvokeEntry();
			e.target = target;
			e.method = method;
			e.time = Time.time + Math.Max(0f, time);
			e.rate = rate;
			s_Invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (ReferenceEquals(e.target, target) && (method == null || e.method == method)) { e.cancelled = true; s_Dirty = true; }
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (!e.cancelled && ReferenceEquals(e.target, target) && (method == null || e.method == method)) return true;
			return false;
		}

		static void PumpInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.cancelled) continue;
				if (e.target.m_Destroyed) { e.cancelled = true; s_Dirty = true; continue; }
				if (Time.time < e.time) continue;
				if (e.rate < 0f) { e.cancelled = true; s_Dirty = true; }
				else e.time = e.rate > 0f ? e.time + e.rate : Time.time;
				MethodInfo m = FindMethod(e.target.GetType(), e.method, null, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
				else Invoke(e.target, m, null, true);
			}
		}
	}
}
