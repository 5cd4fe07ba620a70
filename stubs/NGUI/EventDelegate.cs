// Stand-in for NGUI: EventDelegate, a callable entry of a button/tween event list (lambda or target + method name).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	// One argument of a method bound by name; its value is passed when the delegate runs.
	public class Parameter
	{
		public object value { get; set; }
	}

	Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;
	MethodInfo mMethod;
	Parameter[] mParameters;

	public EventDelegate(Callback call) { mCallback = call; }

	// Binds target.methodName by reflection; one Parameter per parameter of the method, holding its default.
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		for (Type t = target != null ? target.GetType() : null; t != null && mMethod == null; t = t.BaseType)
			mMethod = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		ParameterInfo[] ps = mMethod != null ? mMethod.GetParameters() : new ParameterInfo[0];
		mParameters = new Parameter[ps.Length];
		for (int i = 0; i < ps.Length; i++)
		{
			object def = ps[i].HasDefaultValue ? ps[i].DefaultValue
				: (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
			mParameters[i] = new Parameter { value = def };
		}
		if (mMethod == null) Debug.LogWarning("EventDelegate: no method " + methodName + " on " + target);
	}

	public Parameter[] parameters { get { return mParameters ?? (mParameters = new Parameter[0]); } }

	// Runs the callback or the bound method; a destroyed target is skipped.
	public bool Execute()
	{
		if (mCallback != null)
		{
			UnityEngine.Object o = mCallback.Target as UnityEngine.Object;
			if (mCallback.Target is UnityEngine.Object && o == null) return false;
			mCallback();
			return true;
		}
		if (mTarget == null || mMethod == null) return false;
		object[] args = new object[mParameters.Length];
		for (int i = 0; i < args.Length; i++) args[i] = mParameters[i].value;
		mMethod.Invoke(mTarget, args);
		return true;
	}

	bool Same(EventDelegate o)
	{
		if (o == null) return false;
		if (mCallback != null || o.mCallback != null) return Equals(mCallback, o.mCallback);
		return ReferenceEquals(mTarget, o.mTarget) && mMethodName == o.mMethodName;
	}

	// Runs every entry in order (by index, so handlers may change the list).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
		{
			EventDelegate d = list[i];
			if (d != null) d.Execute();
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		list.Clear();
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate d = new EventDelegate(callback);
		foreach (EventDelegate e in list) if (d.Same(e)) return e;
		list.Add(d);
		return d;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate e in list) if (ev.Same(e)) return;
		list.Add(ev);
	}
}
