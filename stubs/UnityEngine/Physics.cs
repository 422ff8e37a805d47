// Stand-in for the Unity engine: an orthographic camera looking along +z, box colliders as rectangles, and raycasts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField]
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Contains(float x, float y)
		{
			Vector3 centre = transform.position;
			Vector3 scale = transform.lossyScale;
			float halfWidth = System.Math.Abs(size.x * scale.x) / 2f;
			float halfHeight = System.Math.Abs(size.y * scale.y) / 2f;
			return x >= centre.x - halfWidth && x <= centre.x + halfWidth && y >= centre.y - halfHeight && y <= centre.y + halfHeight;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// Returns the first enabled camera among the active objects, with no tag check.
				// Unity's Camera.main looks only for an enabled camera tagged MainCamera.
				foreach (GameObject go in Engine.ActiveObjects())
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = transform.position;
			// Uses the screen coordinates directly as world offsets from the camera, where Unity
			// maps pixels through the camera's projection.
			return new Ray(new Vector3(eye.x + position.x, eye.y + position.y, eye.z));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + position.x, eye.y + position.y, eye.z + position.z);
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			return RaycastAll(ray, distance, DefaultRaycastLayers);
		}

		// Every enabled box collider of an active scene object under the ray, nearest (smallest z) first.
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<BoxCollider> found = new List<BoxCollider>();
			foreach (GameObject go in Engine.ActiveObjects())
			{
				if ((layerMask & (1 << go.layer)) == 0)
				{
					continue;
				}
				foreach (BoxCollider box in go.ComponentsOf<BoxCollider>())
				{
					float z = box.transform.position.z;
					if (box.enabled && z >= ray.origin.z && z - ray.origin.z <= distance && box.Contains(ray.origin.x, ray.origin.y))
					{
						found.Add(box);
					}
				}
			}
			List<BoxCollider> sorted = found.OrderBy(box => box.transform.position.z).ToList();
			RaycastHit[] hits = new RaycastHit[sorted.Count];
			for (int i = 0; i < hits.Length; i++)
			{
				hits[i].colliderValue = sorted[i];
			}
			return hits;
		}
	}
}
