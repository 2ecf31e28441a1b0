// Stands in for the Unity engine: Transform, the parent/child tree of GameObjects with local and world
// position, rotation and scale, Find by name or "a/b/c" path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_localPosition;
		Quaternion m_localRotation = new Quaternion(0f, 0f, 0f, 1f);
		Vector3 m_localScale = new Vector3(1f, 1f, 1f);

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.m_parent != null) t = t.m_parent;
				return t;
			}
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, while
			// Unity throws a UnityException for a child out of bounds.
			return m_children[index];
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_parent)) return;
			for (Transform t = p; (object)t != null; t = t.m_parent)
				if (ReferenceEquals(t, this)) return;
			GameObject go = m_gameObject;
			bool wasActive = go.activeInHierarchy;
			bool willBeActive = go.m_activeSelf && ((object)p == null || p.m_gameObject.activeInHierarchy);
			if (wasActive && !willBeActive && go.IsLive) go.Deactivate();
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			if ((object)m_parent != null) m_parent.m_children.Remove(this);
			m_parent = p;
			if ((object)p != null) p.m_children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = (object)p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
				m_localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (!wasActive && willBeActive && go.IsLive) go.Activate();
		}

		static float Div(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		/// <summary>The child at a name or "a/b/c" path. On a placeholder a missing child is created.</summary>
		public Transform Find(string n)
		{
			return Find(n, true);
		}

		public Transform FindChild(string n)
		{
			return Find(n, true);
		}

		internal Transform FindExisting(string n)
		{
			return Find(n, false);
		}

		Transform Find(string n, bool create)
		{
			// A null name gives null in this stub, unlike Unity, which throws an
			// ArgumentNullException.
			if (n == null) return null;
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_children)
					if (c.m_gameObject.name == part) { next = c; break; }
				if ((object)next == null)
				{
					// Unity's Find never creates a child and gives null for a missing one; this
					// stub gives null too, except under a placeholder.
					if (!create || !t.m_gameObject.m_placeholder) return null;
					next = Placeholder.CreateChild(t, part, t.m_gameObject.m_fillDepth);
				}
				t = next;
			}
			return t;
		}

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_localRotation; }
			set { m_localRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		public Vector3 position
		{
			get { return (object)m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = m_localScale;
				for (Transform t = m_parent; (object)t != null; t = t.m_parent)
					s = new Vector3(s.x * t.m_localScale.x, s.y * t.m_localScale.y, s.z * t.m_localScale.z);
				return s;
			}
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			for (Transform t = this; (object)t != null; t = t.m_parent)
				p = t.m_localRotation * Vector3.Scale(p, t.m_localScale) + t.m_localPosition;
			return p;
		}

		public Vector3 TransformVector(Vector3 v)
		{
			for (Transform t = this; (object)t != null; t = t.m_parent)
				v = t.m_localRotation * Vector3.Scale(v, t.m_localScale);
			return v;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if ((object)m_parent != null) p = m_parent.InverseTransformPoint(p);
			p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
			return new Vector3(Div(p.x, m_localScale.x), Div(p.y, m_localScale.y), Div(p.z, m_localScale.z));
		}

		/// <summary>Turns around an axis given in local space, by degrees.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			m_localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public Matrix4x4 localToWorldMatrix
		{
			get { return ToMatrix(TransformPoint(new Vector3(0f, 0f, 0f)), TransformVector(new Vector3(1f, 0f, 0f)), TransformVector(new Vector3(0f, 1f, 0f)), TransformVector(new Vector3(0f, 0f, 1f))); }
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 o = InverseTransformPoint(new Vector3(0f, 0f, 0f));
				return ToMatrix(o, InverseTransformPoint(new Vector3(1f, 0f, 0f)) - o, InverseTransformPoint(new Vector3(0f, 1f, 0f)) - o, InverseTransformPoint(new Vector3(0f, 0f, 1f)) - o);
			}
		}

		static Matrix4x4 ToMatrix(Vector3 origin, Vector3 ax, Vector3 ay, Vector3 az)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = ax.x; m.m10 = ax.y; m.m20 = ax.z;
			m.m01 = ay.x; m.m11 = ay.y; m.m21 = ay.z;
			m.m02 = az.x; m.m12 = az.y; m.m22 = az.z;
			m.m03 = origin.x; m.m13 = origin.y; m.m23 = origin.z;
			m.m33 = 1f;
			return m;
		}
	}
}
