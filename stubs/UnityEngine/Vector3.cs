// Stand-in for the Unity engine's Vector3 type, not the engine.

namespace UnityEngine {

  public struct Vector3 {

    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 zero {
      get { return new Vector3(0, 0, 0); }
    }

    public static Vector3 one {
      get { return new Vector3(1, 1, 1); }
    }

  }

}
