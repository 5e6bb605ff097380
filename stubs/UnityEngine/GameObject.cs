// Stand-in for the Unity engine's GameObject type, not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

  public class GameObject : Object {

    private readonly List<Component> components = new List<Component>();

    public GameObject(string name) {
      this.name = name;
      transform = AddComponent<Transform>();
    }

    /// <summary>
    /// This name can only be read here, while Unity's GameObject.name can also be set.
    /// </summary>
    public override string name { get; }

    public Transform transform { get; }

    public int layer { get; set; }

    public T AddComponent<T>() where T : Component {
      T component = Activator.CreateInstance<T>();
      component.gameObject = this;
      components.Add(component);
      return component;
    }

    public T GetComponent<T>() where T : Component {
      return components.OfType<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>() where T : Component {
      return components.OfType<T>().ToArray();
    }

  }

}
