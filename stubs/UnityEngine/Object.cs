// Stand-in for the Unity engine's UnityEngine.Object type, not the engine.

namespace UnityEngine {

  public abstract class Object {

    public abstract string name { get; }

    public static implicit operator bool(Object obj) {
      return obj != null;
    }

  }

}
