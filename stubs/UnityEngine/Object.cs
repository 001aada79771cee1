// Stand-in for the Unity engine's object model (not Unity itself): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with only the members the game's scripts and the host
// part (Host.cs) call. Messages, Invoke, coroutines and scenes are run by Host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		//	A destroyed or missing Object tests false and equals null, as in Unity...
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? (bool)b && ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Only GameObjects are cloned: a component passed here becomes a null GameObject and
		/// Host.Clone throws, whereas Unity copies the component's object and returns the matching
		/// component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Clone(original as GameObject, null, null);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Host.Clone(original as GameObject, position, rotation);
		}

		/// <summary>
		/// Destroys at once rather than after the frame's updates as Unity does, and only a
		/// GameObject: destroying a component throws InvalidCastException here instead of removing
		/// it.
		/// </summary>
		public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool isPrefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;

		//	Prefabs (roots the host keeps out of the scene) and their children are never active...
		public bool activeInHierarchy => active && !destroyed && (transform.parent ? transform.parent.gameObject.activeInHierarchy : !isPrefab);

		/// <summary>
		/// Only Awake is sent here; Unity also sends OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Host.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { owner = this };
			components.Add(component);
			Host.Awaken(this);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		//	The object itself first, then its active children depth first...
		public T[] GetComponentsInChildren<T>() => Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		internal IEnumerable<GameObject> Hierarchy() => new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Hierarchy()));

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= Host.Call(behaviour, methodName);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// An undefined tag just finds nothing here, where Unity throws a UnityException.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag => owner.tag;
		public T GetComponent<T>() => owner.GetComponent<T>();
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Schedule(this, methodName, time, repeatRate);
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		public bool IsInvoking(string methodName) => Host.invokes.Exists(i => i.owner == this && i.method == methodName);
		public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Method(this, methodName).Invoke(this, null));
		public void StopAllCoroutines() => Host.routines.RemoveAll(r => r.owner == this);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		//	Setting the parent keeps the world place...
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		public Transform root => parentTransform ? parentTransform.root : this;

		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition;
			set => localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value;
		}

		public Quaternion rotation
		{
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
