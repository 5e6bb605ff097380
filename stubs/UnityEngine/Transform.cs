// Stand-in for the Unity engine's Transform type, not the engine. It keeps no world space:
// SetParent only relinks the hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

  public class Transform : Component, IEnumerable {

    private readonly List<Transform> children = new List<Transform>();

    private Transform parent;

    public Vector3 localPosition { get; set; }

    public Vector3 localScale { get; set; } = Vector3.one;

    public Quaternion localRotation { get; set; } = Quaternion.identity;

    public int childCount {
      get { return children.Count; }
    }

    public void SetParent(Transform parent) {
      if (this.parent)
        this.parent.children.Remove(this);
      this.parent = parent;
      parent.children.Add(this);
    }

    public IEnumerator GetEnumerator() {
      return children.GetEnumerator();
    }

  }

}
