// Stand-in for the Unity engine's Component type, not the engine.

namespace UnityEngine {

  /// <summary>
  /// Delegates to gameObject; unlike Unity, T cannot be an interface.
  /// </summary>
  public class Component : Object {

    public GameObject gameObject { get; internal set; }

    public Transform transform {
      get { return gameObject.transform; }
    }

    public override string name {
      get { return gameObject.name; }
    }

    public T GetComponent<T>() where T : Component {
      return gameObject.GetComponent<T>();
    }

    public T[] GetComponents<T>() where T : Component {
      return gameObject.GetComponents<T>();
    }

  }

}
