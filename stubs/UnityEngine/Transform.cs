// Stand-in for the Unity engine's Transform: parent and children, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			if (m_Parent == newParent)
			{
				return;
			}
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (m_Parent == null)
			{
				Engine.RemoveRoot(gameObject);
			}
			else
			{
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = newParent;
			if (newParent == null)
			{
				Engine.AddRoot(gameObject);
			}
			else
			{
				newParent.m_Children.Add(this);
			}
			// Only position and rotation are restored here, so the local scale is kept and the
			// world scale can change under a scaled parent, unlike Unity, which also adjusts local
			// scale to keep the world scale when worldPositionStays is true.
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			if (wasActive != gameObject.activeInHierarchy)
			{
				Engine.ActiveChanged(gameObject, !wasActive);
			}
		}

		public Transform root
		{
			get { return m_Parent == null ? this : m_Parent.root; }
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public int GetChildCount()
		{
			return m_Children.Count;
		}

		public Transform GetChild(int index)
		{
			// An index outside 0 to childCount - 1 throws the list's ArgumentOutOfRangeException
			// in this stub, unlike Unity, which throws a UnityException.
			return m_Children[index];
		}

		public void DetachChildren()
		{
			foreach (Transform child in m_Children.ToArray())
			{
				child.parent = null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}

		// A path of child names separated by '/'. On a placeholder (lenient) object a missing child is made.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_Children)
				{
					if (child.name == part && !child.m_Destroyed)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					if (!t.gameObject.m_Lenient)
					{
						return null;
					}
					next = Engine.NewLenient(part, t).transform;
				}
				t = next;
			}
			return t;
		}

		internal Transform FindStrict(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_Children.Find(c => c.name == part && !c.m_Destroyed);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		Vector3 LocalToWorld(Vector3 p)
		{
			Vector3 v = m_LocalRotation * new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z) + m_LocalPosition;
			return m_Parent == null ? v : m_Parent.LocalToWorld(v);
		}

		Vector3 WorldToLocal(Vector3 p)
		{
			Vector3 q = (m_Parent == null ? p : m_Parent.WorldToLocal(p)) - m_LocalPosition;
			q = Quaternion.Inverse(m_LocalRotation) * q;
			return new Vector3(Div(q.x, m_LocalScale.x), Div(q.y, m_LocalScale.y), Div(q.z, m_LocalScale.z));
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.LocalToWorld(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.WorldToLocal(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0f, 0f, 1f); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get { return LocalToWorldMatrix().inverse; }
		}

		Matrix4x4 LocalToWorldMatrix()
		{
			Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
			return m_Parent == null ? local : m_Parent.LocalToWorldMatrix() * local;
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			return WorldToLocal(position);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
			{
				rotation = Quaternion.LookRotation(dir, worldUp);
			}
		}

		public void Rotate(Vector3 eulerAngles)
		{
			m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}
