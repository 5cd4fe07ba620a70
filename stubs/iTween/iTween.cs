// Stand-in for iTween: ScaleTo / PunchScale driven by Hashtable arguments, advanced on EngineHost.frameTick.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	class Job
	{
		public GameObject target;
		public bool punch, loop, started;
		public Vector3 from, to, amount;
		public float time = 1f, speed, delay, wait, elapsed;
		public string onComplete;
	}

	static readonly List<Job> jobs = new List<Job>();
	static iTween() { EngineHost.resetting += () => jobs.Clear(); }

	// Builds a Hashtable from key/value pairs; keys lower-cased, int values stored as floats.
	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i].ToString().ToLowerInvariant()] = args[i + 1] is int n ? (float)n : args[i + 1];
		return h;
	}

	static Hashtable Lower(Hashtable args)
	{
		var h = new Hashtable();
		foreach (DictionaryEntry e in args) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return h;
	}

	static float F(Hashtable h, string key, float dflt) => h.ContainsKey(key) ? Convert.ToSingle(h[key]) : dflt;

	static void Add(GameObject target, Hashtable args, bool punch)
	{
		if (target == null) return;
		var h = Lower(args);
		var j = new Job
		{
			target = target,
			punch = punch,
			speed = F(h, "speed", 0f),
			delay = F(h, "delay", 0f),
			onComplete = h["oncomplete"] as string,
			loop = string.Equals(h["looptype"] as string, "loop", StringComparison.OrdinalIgnoreCase),
		};
		if (punch) j.amount = h["amount"] is Vector3 a ? a : Vector3.zero;
		else j.to = h["scale"] is Vector3 s ? s : target.transform.localScale;
		j.wait = j.delay;
		jobs.Add(j);
		EngineHost.frameTick -= Tick;
		EngineHost.frameTick += Tick;
	}

	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, args, false);
	public static void PunchScale(GameObject target, Hashtable args) => Add(target, args, true);

	public static void Stop(GameObject target) => jobs.RemoveAll(j => j.target == target);

	static Vector3 Lerp(Vector3 a, Vector3 b, float k) =>
		new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
	static Vector3 Add3(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	static float Dist(Vector3 a, Vector3 b) =>
		(float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

	static void Tick()
	{
		foreach (var j in jobs.ToArray())
		{
			if (!jobs.Contains(j)) continue;
			if (j.target == null) { jobs.Remove(j); continue; } // destroyed: ends silently
			if (!j.target.activeInHierarchy) continue;            // iTween runs only on active objects
			float dt = Time.deltaTime;
			if (j.wait > 0) { j.wait -= dt; if (j.wait > 0) continue; dt = -j.wait; j.wait = 0; }
			var tr = j.target.transform;
			if (!j.started)
			{
				j.started = true;
				j.from = tr.localScale;
				if (!j.punch && j.speed > 0) j.time = Dist(j.to, j.from) / j.speed;
			}
			j.elapsed += dt;
			// Progress is linear and any easetype argument is ignored, whereas iTween eases with
			// easeOutExpo by default.
			float t = j.time <= 0 ? 1 : Math.Min(1f, j.elapsed / j.time);
			if (j.punch)
				tr.localScale = Lerp(j.from, Add3(j.from, j.amount), (float)Math.Sin(Math.PI * 2 * t) * (1 - t));
			else
				tr.localScale = Lerp(j.from, j.to, t);
			if (t < 1) continue;
			// Only punch jobs loop here, whereas iTween also repeats a ScaleTo whose looptype is
			// loop.
			if (j.punch && j.loop) { j.elapsed = 0; j.started = false; tr.localScale = j.from; j.wait = j.delay; continue; }
			jobs.Remove(j);
			if (!string.IsNullOrEmpty(j.onComplete))
			{
				try { j.target.SendMessage(j.onComplete); }
				catch (Exception e) { Debug.LogError(e.ToString()); }
			}
		}
	}
}
