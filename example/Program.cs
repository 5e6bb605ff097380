/*
 * Builds a three-level hierarchy (Level, Player, Weapon), then prints the results of the utility
 * extensions on it: counting children, finding an object by name and by path, pushing a layer down
 * a subtree, adding a component only when it is missing, parsing strings into a vector, and
 * writing an int into a byte buffer.
 */
using System;
using Easily.Utils;
using UnityEngine;

namespace Easily.Utils.Example {

  // A game's own component.
  public class Health : Component {
  }

  public static class Program {

    public static void Main() {
      var level = new GameObject("Level");
      var player = new GameObject("Player");
      var weapon = new GameObject("Weapon");
      level.AddChild(player);
      player.AddChild(weapon);

      Console.WriteLine("Level children: " + level.ChildCount());
      Console.WriteLine("found by name: " + level.Search("Weapon").name);
      Console.WriteLine("found by path: " + level.Search("Player", "Weapon").name);

      // Only Player and Weapon get layer 8, and Level keeps 0.
      player.SetLayer(8);
      Console.WriteLine("layers: Level " + level.layer + ", Player " + player.layer + ", Weapon " + weapon.layer);

      var health = player.AddMissingComponent<Health>();
      Console.WriteLine("same Health on a second call: " + (player.AddMissingComponent<Health>() == health));

      var position = new[] { "1", "2", "3" }.ToVector3();
      Console.WriteLine("position: " + position.x + ", " + position.y + ", " + position.z);

      var buffer = new byte[6];
      // 258 is 0x0102, so on a little-endian machine this prints 00-00-02-01-00-00.
      BytesUtils.WriteInt32(buffer, 2, 258);
      Console.WriteLine("buffer: " + BitConverter.ToString(buffer));
    }

  }

}
