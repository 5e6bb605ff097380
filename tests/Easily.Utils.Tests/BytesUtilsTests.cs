/*
 * Checks that each BytesUtils writer stores exactly the bytes BitConverter.GetBytes gives for the
 * same value, at the given offset and nowhere else. Because BitConverter follows the machine's
 * byte order, so must the writers.
 */
using System;
using System.Linq;
using Xunit;

namespace Easily.Utils.Tests {

  public class BytesUtilsTests {

    // Writes at offset 1 of a buffer one byte longer than the value on each side.
    private static void AssertWrites(byte[] expected, Action<byte[], int> write) {
      // A 4-byte value gives a 6-byte buffer whose bytes 1 to 4 hold the value.
      var buffer = new byte[expected.Length + 2];
      write(buffer, 1);
      // The zero byte at each end fails the test if a writer starts at the wrong offset or spills
      // past the value's width.
      Assert.Equal(new byte[] { 0 }.Concat(expected).Concat(new byte[] { 0 }), buffer);
    }

    [Fact]
    public void EachWriterPutsTheBitConverterBytesAtTheOffset() {
      AssertWrites(BitConverter.GetBytes((short) -2), (b, o) => BytesUtils.WriteInt16(b, o, -2));
      AssertWrites(BitConverter.GetBytes((ushort) 0x0102), (b, o) => BytesUtils.WriteUInt16(b, o, 0x0102));
      AssertWrites(BitConverter.GetBytes(-3), (b, o) => BytesUtils.WriteInt32(b, o, -3));
      AssertWrites(BitConverter.GetBytes(0x01020304u), (b, o) => BytesUtils.WriteUInt32(b, o, 0x01020304u));
      AssertWrites(BitConverter.GetBytes(-4L), (b, o) => BytesUtils.WriteInt64(b, o, -4L));
      AssertWrites(BitConverter.GetBytes(0x0102030405060708ul), (b, o) => BytesUtils.WriteUInt64(b, o, 0x0102030405060708ul));
      AssertWrites(BitConverter.GetBytes(1.5f), (b, o) => BytesUtils.WriteSingle(b, o, 1.5f));
      AssertWrites(BitConverter.GetBytes(-2.25), (b, o) => BytesUtils.WriteDouble(b, o, -2.25));
    }

    [Fact]
    public void WriteUInt32KeepsTheBitPattern() {
      // 0xFFFFFFFF has the same bits as the int -1, so four 0xFF bytes are expected and no
      // conversion may change them.
      AssertWrites(BitConverter.GetBytes(-1), (b, o) => BytesUtils.WriteUInt32(b, o, 0xFFFFFFFF));
    }

  }

}
