// Stand-in for the Unity engine: Transform. World position = parent's world position + local position x parent's
// scale; rotations are kept as Euler angles and add up along the parents.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Vector3 localPositionValue = Vector3.zero;
		private Vector3 localEulerValue = Vector3.zero;
		private Vector3 localScaleValue = new Vector3(1f, 1f, 1f);
		private Transform parentValue;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localEulerValue; }
			set { localEulerValue = Quaternion.Normalize(value); }
		}

		public Vector3 lossyScale
		{
			get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
		}

		public Vector3 position
		{
			get
			{
				if (parentValue == null)
				{
					return localPositionValue;
				}
				return parentValue.position + Vector3.Scale(localPositionValue, parentValue.lossyScale);
			}
			set
			{
				if (parentValue == null)
				{
					localPositionValue = value;
					return;
				}
				Vector3 scale = parentValue.lossyScale;
				Vector3 offset = value - parentValue.position;
				localPositionValue = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
			}
		}

		public Quaternion rotation
		{
			get
			{
				Vector3 euler = parentValue == null ? localEulerValue : parentValue.rotation.eulerAngles + localEulerValue;
				return Quaternion.Euler(euler.x, euler.y, euler.z);
			}
			set
			{
				Vector3 euler = value.eulerAngles;
				localEulerAngles = parentValue == null ? euler : euler - parentValue.rotation.eulerAngles;
			}
		}

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				SetParentRaw(value);
				position = worldPosition;
				rotation = worldRotation;
				if (parentValue != null)
				{
					Vector3 scale = parentValue.lossyScale;
					worldScale = new Vector3(Divide(worldScale.x, scale.x), Divide(worldScale.y, scale.y), Divide(worldScale.z, scale.z));
				}
				localScaleValue = worldScale;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (parentValue != null)
			{
				parentValue.children.Remove(this);
			}
			parentValue = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentValue != null)
				{
					t = t.parentValue;
				}
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Finds a direct child by name, inactive children too.
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name && !child.destroyed)
				{
					return child;
				}
			}
			return null;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Adds the angles to the Euler values, whereas Unity composes the rotation in local
			// space, which differs once more than one axis is turned.
			localEulerAngles = localEulerValue + new Vector3(xAngle, yAngle, zAngle);
		}

		public void Translate(float x, float y, float z)
		{
			// Moves along world axes. Unity's Translate with three numbers moves in local space,
			// along axes turned by the rotation.
			position = position + new Vector3(x, y, z);
		}

		private static float Divide(float value, float by)
		{
			return by == 0f ? value : value / by;
		}
	}
}
