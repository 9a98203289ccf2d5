// Stand-in for the Unity engine's objects and components: only what the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object is still non-null here; Unity's == makes it equal null.
	/// </summary>
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		public static void Destroy(GameObject obj)
		{
			// Removal happens at once here; Unity destroys at the end of the frame.
			foreach (GameObject gameObject in obj.Tree().ToList())
				Host.objects.Remove(gameObject);
			obj.transform.SetParent(null);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.Active().OfType<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.Active().OfType<T>().FirstOrDefault();
		}

		public static Object FindObjectOfType(Type type)
		{
			return Host.Active().FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(GameObject target)
		{
			target.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Deactivating sends no OnDisable here, unlike Unity.
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value)
				Wake();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && Host.Live(this))
				Host.Wake(behaviour);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here; Unity throws.
			return Host.objects.FirstOrDefault(gameObject => gameObject.activeInHierarchy && gameObject.tag == tag);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Host.Send(behaviour, methodName, value);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
		}

		// Awake (once) and OnEnable for this object and its children, when they are live in the scene.
		internal void Wake()
		{
			foreach (GameObject gameObject in Tree().ToList())
				if (Host.Live(gameObject))
					foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
						Host.Wake(behaviour);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Skip(1))
				copy.components.Add(component.Clone(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal Component Clone(GameObject owner)
		{
			// Fields keep pointing at the original's objects; Unity's Instantiate redirects
			// references inside the copied hierarchy to the copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
				behaviour.awoken = behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs to the first yield now; the host's frame step runs the rest.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.coroutines.Add((this, routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Keeps the world position and rotation, as Unity does.
		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parent?.children.Remove(this);
			parent = newParent;
			parent?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}

		// Turns forward (+z) towards the point, keeping up (+y) upright.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			float yaw = (float)(Math.Atan2(direction.x, direction.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin(direction.y / direction.magnitude) * 180 / Math.PI);
			rotation = Quaternion.AngleAxis(yaw, new Vector3(0, 1, 0)) * Quaternion.AngleAxis(pitch, new Vector3(1, 0, 0));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	// No sound is made: each Play and each Stop of a playing source prints the source's name.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine(gameObject.name + " plays");
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine(gameObject.name + " stops");
			isPlaying = false;
		}
	}
}
