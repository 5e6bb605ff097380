/*
 * Extension methods on Unity objects for existence checks, resetting local transforms, parenting,
 * and finding objects or components in a hierarchy by name, name path or type. Most hierarchy
 * searches build on a recursive depth-first walk that yields an object before its descendants,
 * then filter or project it with LINQ. Name filtering and layer assignment pass their argument
 * through static fields of a nested helper, which the lazily run filters and callbacks read back.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Easily.Utils {

  public static class UnityUtils {

    #region Null-checking

    /// <summary>
    /// An alternative to null-checking.
    /// Unity overrides the basic null-checking behaviour
    /// so that even if the object has been destroyed, it
    /// won't be null, hence this method.
    /// </summary>
    public static bool IsExists(this UnityEngine.Object obj) {
      // The implicit bool conversion of UnityEngine.Object is false both for a null reference and
      // for a destroyed object.
      return obj;
    }

    #endregion


    #region Translations, rotations and scalling

    /// <summary>
    /// Reset local transformation
    /// </summary>
    public static void Normalize(this GameObject go) {
      go.transform.Normalize();
    }

    /// <summary>
    /// Reset local transformation
    /// </summary>
    public static void Normalize(this Transform transform) {
      transform.localPosition = Vector3.zero;
      transform.localScale = Vector3.one;
      transform.localRotation = Quaternion.identity;
    }

    #endregion


    #region Hierarchy

    public static void AddChild(this Transform parent, Transform child) {
      child.SetParent(parent);
    }

    public static void AddChild(this Component parent, GameObject child) {
      AddChild(parent.transform, child.transform);
    }

    public static void AddChild(this Component parent, Component child) {
      AddChild(parent.transform, child.transform);
    }

    public static void AddChild(this GameObject parent, GameObject child) {
      AddChild(parent.transform, child.transform);
    }

    public static void AddChild(this GameObject parent, Component child) {
      AddChild(parent.transform, child.transform);
    }

    public static int ChildCount(this Component component) {
      return component.transform.childCount;
    }

    public static int ChildCount(this GameObject go) {
      return go.transform.childCount;
    }

    public static IEnumerable<Transform> Enumerate(this Transform transform) {
      // A Transform enumerates only its direct children, as untyped objects, so Cast turns them
      // into a typed sequence; grandchildren are not included.
      return transform.Cast<Transform>();
    }

    public static IEnumerable<Transform> Enumerate(this Component component) {
      return Enumerate(component.transform);
    }

    public static IEnumerable<GameObject> Enumerate(this GameObject go) {
      return Enumerate(go.transform).Select(UnityHelper.GetGameObject);
    }

    public static Transform[] Children(this Component component) {
      return Enumerate(component).ToArray();
    }

    public static GameObject[] Children(this GameObject go) {
      return Enumerate(go).ToArray();
    }

    public static GameObject SingleChild(this GameObject go) {
      // Throws unless the object has exactly one direct child.
      return Enumerate(go).Single();
    }

    public static IEnumerable<Transform> SearchMany(this Transform transform) {
      // Yields the node itself and then each child's subtree in turn, a depth-first preorder; for
      // root R with children A (which has child C) and B, the order is R, A, C, B.
      yield return transform;
      foreach (var child in Enumerate(transform).SelectMany(SearchMany))
        yield return child;
    }

    public static IEnumerable<Transform> SearchMany(this Component component) {
      return SearchMany(component.transform);
    }

    public static IEnumerable<GameObject> SearchMany(this GameObject go) {
      return SearchMany(go.transform).Select(UnityHelper.GetGameObject);
    }

    public static IEnumerable<Transform> SearchMany(this Component component, string name) {
      // The Where filter is lazy and reads this static field while the result is enumerated, so
      // the result must be consumed before any other name search sets the field again.
      UnityHelper.name = name;
      return component.SearchMany().Where(UnityHelper.IsMatch);
    }

    public static IEnumerable<GameObject> SearchMany(this GameObject go, string name) {
      UnityHelper.name = name;
      return go.SearchMany().Where(UnityHelper.IsMatch);
    }

    public static IEnumerable<T> SearchMany<T>(this Component component) where T : Component {
      return component.SearchMany().SelectMany(UnityHelper.GetComponents<T>);
    }

    public static IEnumerable<T> SearchMany<T>(this GameObject go) where T : Component {
      return go.transform.SearchMany<T>();
    }

    public static IEnumerable<T> SearchMany<T>(this GameObject go, string name) where T : Component {
      // Finds the first object named name in the subtree, then collects every T on that object and
      // all its descendants.
      return go.Search(name).SearchMany<T>();
    }

    public static Transform Search(this Transform transform, string name) {
      // The starting transform itself can match; First throws when nothing in the subtree has the
      // name.
      return transform.SearchMany(name).First();
    }

    public static Transform Search(this Component component, string name) {
      return component.transform.Search(name);
    }

    public static GameObject Search(this GameObject go, string name) {
      return go.SearchMany(name).First();
    }

    public static Transform Search(this Component component, params string[] path) {
      // Each path name is searched in the subtree of the previous result, starting from this
      // component's transform; for path "A", "B" it finds the first A, then the first B at or
      // under that A. A step that finds nothing throws from First.
      return path.Reduce(component.transform, Search, IsExists);
    }

    public static GameObject Search(this GameObject go, params string[] path) {
      return path.Reduce(go, Search, IsExists);
    }

    public static T Search<T>(this Component component, string name) where T : Component {
      return component.Search(name).GetComponent<T>();
    }

    public static T Search<T>(this GameObject go, string name) where T : Component {
      return go.transform.Search<T>(name);
    }

    public static T Search<T>(this Component component, params string[] path) where T : Component {
      return component.Search(path).GetComponent<T>();
    }

    public static T Search<T>(this GameObject go, params string[] path) where T : Component {
      return go.transform.Search<T>(path);
    }

    public static T Search<T>(this Component component) where T : Component {
      // GetComponent gives a null-like result for objects without a T, which IsExists rejects, so
      // this returns the T on the first object in depth-first order that has one and throws if
      // none does.
      return component.SearchMany().Select(UnityHelper.GetComponent<T>).First(IsExists);
    }

    public static T Search<T>(this GameObject go) where T : Component {
      return go.transform.Search<T>();
    }

    public static T AddComponent<T>(this Component component) where T : Component {
      return component.gameObject.AddComponent<T>();
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component {
      // Returns the existing T when one is present and adds a new one only otherwise.
      if(go.GetComponent<T>())
        return go.GetComponent<T>();
      return go.AddComponent<T>();
    }

    public static T AddMissingComponent<T>(this Component component) where T : Component {
      return component.gameObject.AddMissingComponent<T>();
    }

    public static void SetLayer(this GameObject gameObject, int layer) {
      UnityHelper.layer = layer;
      // Applies the layer to the object and every descendant, in the order SearchMany walks them.
      gameObject.SearchMany().ForEach(UnityHelper.SetLayer);
    }

    public static void SetLayer(this Component component, int layer) {
      component.gameObject.SetLayer(layer);
    }

    private static class UnityHelper {
      // Warning: Recursion is not compatible with coroutines!
      internal static string name;

      internal static int layer;

      internal static void SetLayer(GameObject go) {
        go.layer = layer;
      }

      internal static bool IsMatch(GameObject go) {
        return go.name == name;
      }

      internal static bool IsMatch(Component component) {
        return component.name == name;
      }

      internal static GameObject GetGameObject(Component component) {
        return component.gameObject;
      }

      internal static T[] GetComponents<T>(Transform t) where T : Component {
        return t.GetComponents<T>();
      }

      internal static T GetComponent<T>(Transform t) where T : Component {
        return t.GetComponent<T>();
      }
    }

    #endregion


    #region IList conversions

    public static Vector3 ToVector3(this IList<int> list) {
      return new Vector3(list[0], list[1], list[2]);
    }

    public static Vector3 ToVector3(this IList<string> list) {
      // float.Parse uses the current culture's number format; only the first three elements are
      // read, and fewer than three throws.
      return new Vector3(float.Parse(list[0]), float.Parse(list[1]), float.Parse(list[2]));
    }

    #endregion

  }

}
