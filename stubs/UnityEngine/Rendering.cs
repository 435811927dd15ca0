// Stand-in for the Unity engine's cameras, renderers, lights and debug drawing. Nothing is drawn: they keep state,
// and the camera does the projection math of its points (perspective, or orthographic as NGUI's UI camera).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		public Rect pixelRect = new Rect(0f, 0f, Screen.width, Screen.height);

		float HalfHeight(float depth)
		{
			return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		Vector3 ToLocal(Vector3 world)
		{
			return Quaternion.Inverse(transform.rotation) * (world - transform.position);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = ToLocal(position);
			float h = HalfHeight(p.z);
			float w = h * Screen.width / Screen.height;
			if (h == 0f)
			{
				return new Vector3(0.5f, 0.5f, p.z);
			}
			return new Vector3((p.x / w + 1f) * 0.5f, (p.y / h + 1f) * 0.5f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			float w = h * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z);
			return transform.rotation * local + transform.position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public class Renderer : Component
	{
		Material[] m_Materials = { new Material() };
		public bool enabled = true;

		public Material material
		{
			// Returns the shared material itself, the same one sharedMaterials holds; Unity gives
			// each renderer its own copy on first access.
			get { return m_Materials[0]; }
			set { m_Materials[0] = value; }
		}

		public Material[] materials
		{
			get { return m_Materials; }
			set { m_Materials = value; }
		}

		public Material[] sharedMaterials
		{
			get { return m_Materials; }
			set { m_Materials = value; }
		}

		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen;
	}

	public class TrailRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float intensity = 1f;
	}

	public class Projector : Behaviour
	{
		public Material material;
		public float orthoGraphicSize = 10f;
	}

	public static class GeometryUtility
	{
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			// Six default planes, not the camera's frustum as Unity computes it.
			return new Plane[6];
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static void Label(Rect position, string text)
		{
		}
	}
}
