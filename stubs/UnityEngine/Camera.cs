// Stand-in for UnityEngine (cameras and 3D picking): orthographic cameras whose world units are screen pixels
// (1280x720, origin bottom-left), offset so the camera's position sits at the screen's centre; box colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Normalized viewport rectangle.
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float orthographicSize { get; set; } = 1f;

		// The first live camera tagged "MainCamera", else the first live camera.
		public static Camera main
		{
			get
			{
				Camera[] all = allCameras;
				foreach (Camera c in all) if (c.gameObject.tag == "MainCamera") return c;
				return all.Length > 0 ? all[0] : null;
			}
		}

		// Every enabled camera on an active scene object, in the engine's object order.
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Camera c in ActiveScene.Live<Camera>()) if (c.enabled) list.Add(c);
				return list.ToArray();
			}
		}

		// Screen pixels (origin bottom-left, 1280x720) with the camera's position at the screen centre.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(p.x - c.x + Screen.width / 2f, p.y - c.y + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(s.x - Screen.width / 2f + c.x, s.y - Screen.height / 2f + c.y, s.z + c.z);
		}

		// A ray from the camera plane under the screen point, looking along +z.
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(s.x - Screen.width / 2f + c.x, s.y - Screen.height / 2f + c.y, c.z), new Vector3(0, 0, 1));
		}
	}

	// A box of 100 x 100 (times the object's lossyScale) centred on the object's position.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		internal virtual Vector3 boxSize => new Vector3(100, 100, 0);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(100, 100, 0);

		internal override Vector3 boxSize => size;
	}

	public static class Physics
	{
		// The nearest enabled collider on an active scene object whose box the ray passes through
		// (at equal distance the smaller box, which sits on top).
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			Collider best = null;
			float bestT = 0, bestArea = 0;
			foreach (Collider c in ActiveScene.Live<Collider>())
			{
				if (!c.enabled) continue;
				Transform t = c.transform;
				Vector3 s = t.lossyScale;
				Vector3 centre = t.position;
				float hw = System.Math.Abs(c.boxSize.x * s.x) / 2, hh = System.Math.Abs(c.boxSize.y * s.y) / 2;
				float dist = 0;
				if (ray.direction.z != 0)
				{
					dist = (centre.z - ray.origin.z) / ray.direction.z;
					if (dist < 0) continue;
				}
				Vector3 p = ray.origin + ray.direction * dist;
				if (p.x < centre.x - hw || p.x > centre.x + hw || p.y < centre.y - hh || p.y > centre.y + hh) continue;
				float area = hw * hh;
				if (best == null || dist < bestT || (dist == bestT && area < bestArea))
				{
					best = c; bestT = dist; bestArea = area;
				}
			}
			if (best == null) return false;
			hit = new RaycastHit { collider = best };
			return true;
		}
	}

	static class ActiveScene
	{
		// Components of type T on active scene objects (not destroyed, not prefab assets).
		internal static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in EngineHost.ActiveObjects())
				if (go != null && go.activeInHierarchy)
					foreach (T c in go.GetComponents<T>()) if (c != null) list.Add(c);
			return list;
		}
	}
}
