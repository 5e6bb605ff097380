/*
 * Tests the GameObject and Transform extension methods against the stub engine. They cover
 * building a hierarchy with AddChild, counting children, searching by name, by path and by
 * component, adding components, spreading a layer down a subtree and parsing vectors. Tree builds
 * a hierarchy in one expression and attaches the children in argument order. The expected
 * sequences show that searches visit an object before its descendants, and the children in the
 * order they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Easily.Utils.Tests {

  // A component of the tests' own, as a game defines its components.
  public class Marker : Component {
  }

  public class UnityUtilsTests {

    private static GameObject Tree(string name, params GameObject[] children) {
      var go = new GameObject(name);
      foreach (var child in children)
        go.AddChild(child);
      return go;
    }

    /// <summary>
    /// Taking UnityEngine.Object lets the same helper name both GameObject and Transform results.
    /// </summary>
    private static string[] Names(IEnumerable<UnityEngine.Object> objects) {
      return objects.Select(o => o.name).ToArray();
    }

    [Fact]
    public void IsExistsIsTrueForAnObjectAndFalseForNull() {
      Assert.True(new GameObject("a").IsExists());
      // The cast picks the GameObject overload, and an extension method can be called on a null
      // receiver, so this tests the null case without throwing.
      Assert.False(((GameObject) null).IsExists());
    }

    [Fact]
    public void NormalizeResetsTheLocalTransformation() {
      var go = new GameObject("a");
      go.transform.localPosition = new Vector3(1, 2, 3);
      go.transform.localScale = new Vector3(2, 2, 2);
      // With w left at 0, this rotation differs from identity, so the reset can be seen.
      go.transform.localRotation = new Quaternion { x = 1 };
      go.Normalize();
      Assert.Equal(Vector3.zero, go.transform.localPosition);
      Assert.Equal(Vector3.one, go.transform.localScale);
      Assert.Equal(Quaternion.identity, go.transform.localRotation);
    }

    [Fact]
    public void AddChildPutsTheChildUnderTheParentInEachForm() {
      var parent = new GameObject("parent");
      // The five calls cover every receiver and argument form: Transform with Transform,
      // GameObject or Component, and GameObject with GameObject or Transform.
      var children = new[] { "1", "2", "3", "4", "5" }.Select(name => new GameObject(name)).ToArray();
      parent.transform.AddChild(children[0].transform);
      parent.transform.AddChild(children[1]);
      parent.transform.AddChild(children[2].AddComponent<Marker>());
      parent.AddChild(children[3]);
      parent.AddChild(children[4].transform);
      // The order shows that each form appends the child after those already there.
      Assert.Equal(children, parent.Children());
    }

    [Fact]
    public void ChildCountAndChildrenListTheDirectChildren() {
      // x is a grandchild, so counts of 2 show that only direct children are counted.
      var root = Tree("root", Tree("a", Tree("x")), Tree("b"));
      Assert.Equal(2, root.ChildCount());
      Assert.Equal(2, root.transform.ChildCount());
      Assert.Equal(new[] { "a", "b" }, Names(root.Children()));
      Assert.Equal(new[] { "a", "b" }, Names(root.transform.Children()));
      Assert.Equal("x", root.Search("a").SingleChild().name);
    }

    [Fact]
    public void SingleChildThrowsUnlessThereIsExactlyOneChild() {
      // Both zero and two children throw InvalidOperationException.
      Assert.Throws<InvalidOperationException>(() => Tree("none").SingleChild());
      Assert.Throws<InvalidOperationException>(() => Tree("two", Tree("a"), Tree("b")).SingleChild());
    }

    [Fact]
    public void SearchManyWalksTheObjectAndItsDescendants() {
      // Two objects named x sit at different depths, one under a and one directly under root.
      var root = Tree("root", Tree("a", Tree("x")), Tree("x"));
      var a = root.Search("a");
      var markers = new[] { a.AddComponent<Marker>(), a.SingleChild().AddComponent<Marker>() };
      // The walk is depth-first: a's subtree comes before root's second child, giving root, a, x,
      // x.
      Assert.Equal(new[] { "root", "a", "x", "x" }, Names(root.SearchMany()));
      Assert.Equal(new[] { "root", "a", "x", "x" }, Names(root.transform.SearchMany()));
      Assert.Equal(new[] { "x", "x" }, Names(root.SearchMany("x")));
      Assert.Equal(new[] { "x", "x" }, Names(root.transform.SearchMany("x")));
      Assert.Equal(markers, root.SearchMany<Marker>());
      Assert.Equal(markers, root.transform.SearchMany<Marker>());
      // The x directly under root has no Marker, so only the second marker matches by name.
      Assert.Equal(markers.Skip(1), root.SearchMany<Marker>("x"));
    }

    [Fact]
    public void NameSearchMatchesTheStartItselfAndAtAnyDepth() {
      // The root is named x too and comes first, so the search includes its starting object.
      var root = Tree("x", Tree("a", Tree("x")));
      Assert.Equal(new[] { root, root.Search("a").SingleChild() }, root.SearchMany("x"));
    }

    [Fact]
    public void SearchFindsOneByNameByPathOrByComponent() {
      var root = Tree("root", Tree("a", Tree("x")), Tree("b", Tree("y")));
      var y = root.Search("b").SingleChild();
      var marker = y.AddComponent<Marker>();
      Assert.Same(y, root.Search("y"));
      Assert.Same(y.transform, root.transform.Search("y"));
      Assert.Same(y, root.Search("b", "y"));
      Assert.Same(marker, root.Search<Marker>("y"));
      Assert.Same(marker, root.Search<Marker>("b", "y"));
      // With no name, the first Marker found is returned, and only y has one.
      Assert.Same(marker, root.Search<Marker>());
    }

    [Fact]
    public void SearchByNameThrowsWhenNothingMatches() {
      // A failed name search throws and does not return null.
      Assert.Throws<InvalidOperationException>(() => Tree("root", Tree("a")).Search("missing"));
    }

    [Fact]
    public void SearchByPathLooksBelowEachMatchAndAnEmptyPathReturnsTheStart() {
      var root = Tree("root", Tree("y"), Tree("a", Tree("b", Tree("y"))));
      // root has a direct child y, yet the result is the y two levels below a. Each path step
      // searches under the previous match at any depth.
      Assert.Same(root.Search("a").SingleChild().SingleChild(), root.Search("a", "y"));
      // An empty path returns the starting object itself.
      Assert.Same(root, root.Search());
      Assert.Same(root.transform, root.transform.Search());
    }

    [Fact]
    public void AddComponentAddsAndAddMissingComponentAddsWhereMissing() {
      var go = new GameObject("a");
      // Adding through the Transform puts the component on the owning GameObject.
      var added = go.transform.AddComponent<Marker>();
      Assert.Same(added, go.GetComponent<Marker>());
      var other = new GameObject("b");
      Assert.Same(other.transform.AddMissingComponent<Marker>(), other.GetComponent<Marker>());
    }

    [Fact]
    public void AddMissingComponentReturnsTheComponentAlreadyThere() {
      var go = new GameObject("a");
      var marker = go.AddComponent<Marker>();
      Assert.Same(marker, go.AddMissingComponent<Marker>());
      // Single confirms that no second Marker was added.
      Assert.Single(go.GetComponents<Marker>());
    }

    [Fact]
    public void SetLayerReachesTheObjectAndEveryDescendant() {
      var root = Tree("root", Tree("a", Tree("x", Tree("z"))), Tree("b"));
      root.Search("a").transform.SetLayer(5);
      // In visit order root, a, x, z, b, only a and its descendants take layer 5. The parent and
      // the sibling keep the default 0.
      Assert.Equal(new[] { 0, 5, 5, 5, 0 }, root.SearchMany().Select(go => go.layer));
    }

    [Fact]
    public void ToVector3TurnsThreeIntsOrNumberStringsIntoAVector() {
      Assert.Equal(new Vector3(1, 2, 3), new[] { 1, 2, 3 }.ToVector3());
      // Number strings give the same vector as ints.
      Assert.Equal(new Vector3(1, 2, 3), new[] { "1", "2", "3" }.ToVector3());
    }

  }

}
