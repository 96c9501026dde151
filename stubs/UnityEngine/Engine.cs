// Stand-in for the Unity host, no Unity API: it keeps the scene's MonoBehaviours and their Invoke
// calls and plays the engine's loop on a clock of its own: Start, the due invokes, LateUpdate.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Call
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
			public long order;
		}

		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<Call> calls = new List<Call>();
		static float time;
		static long order;

		/// <summary>
		/// Starts the components of active objects that have not started, runs every invoke that
		/// falls due within seconds in time order, then calls LateUpdate on active objects.
		/// </summary>
		public static void Run(float seconds)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.gameObject.activeSelf && started.Add(b))
					Send(b, "Start", null);
			}
			float end = time + seconds;
			for (Call next = First(end); next != null; next = First(end))
			{
				// An invoke made from the called method counts its delay from this due time.
				time = next.due;
				if (next.rate > 0)
				{
					next.due += next.rate;
					next.order = order++;
				}
				else
					calls.Remove(next);
				Send(next.target, next.method, null);
			}
			time = end;
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.gameObject.activeSelf)
					Send(b, "LateUpdate", null);
			}
		}

		/// <summary>Drops the whole scene, its pending invokes and the main camera.</summary>
		public static void Clear()
		{
			behaviours.Clear();
			started.Clear();
			calls.Clear();
			time = 0;
			Camera.main = null;
		}

		static Call First(float end)
		{
			Call next = null;
			foreach (Call c in calls)
			{
				if (c.due <= end && (next == null || c.due < next.due || c.due == next.due && c.order < next.order))
					next = c;
			}
			return next;
		}

		internal static void Add(MonoBehaviour b) { behaviours.Add(b); }

		internal static void Schedule(MonoBehaviour target, string method, float delay, float rate)
		{
			calls.Add(new Call { target = target, method = method, due = time + delay, rate = rate, order = order++ });
		}

		internal static void Cancel(MonoBehaviour target, string method)
		{
			calls.RemoveAll(c => c.target == target && c.method == method);
		}

		/// <summary>Calls the named method, public or not, passing value when it takes one.</summary>
		internal static void Send(MonoBehaviour target, string method, object value)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}
}
