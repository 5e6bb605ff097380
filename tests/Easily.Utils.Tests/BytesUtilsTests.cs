using System;
using System.Linq;
using Xunit;

namespace Easily.Utils.Tests {

  public class BytesUtilsTests {

    // Writes at offset 1 of a buffer one byte longer than the value on each side.
    private static byte[] Written(int size, Action<byte[], int> write) {
      var buffer = new byte[size + 2];
      write(buffer, 1);
      return buffer;
    }

    private static byte[] Padded(byte[] bytes) {
      return new byte[] { 0 }.Concat(bytes).Concat(new byte[] { 0 }).ToArray();
    }

    [Fact]
    public void EachWriterPutsTheBitConverterBytesAtTheOffset() {
      Assert.Equal(Padded(BitConverter.GetBytes((short) -2)), Written(2, (b, o) => BytesUtils.WriteInt16(b, o, -2)));
      Assert.Equal(Padded(BitConverter.GetBytes((ushort) 0x0102)), Written(2, (b, o) => BytesUtils.WriteUInt16(b, o, 0x0102)));
      Assert.Equal(Padded(BitConverter.GetBytes(-3)), Written(4, (b, o) => BytesUtils.WriteInt32(b, o, -3)));
      Assert.Equal(Padded(BitConverter.GetBytes(0x01020304u)), Written(4, (b, o) => BytesUtils.WriteUInt32(b, o, 0x01020304u)));
      Assert.Equal(Padded(BitConverter.GetBytes(-4L)), Written(8, (b, o) => BytesUtils.WriteInt64(b, o, -4L)));
      Assert.Equal(Padded(BitConverter.GetBytes(0x0102030405060708ul)), Written(8, (b, o) => BytesUtils.WriteUInt64(b, o, 0x0102030405060708ul)));
      Assert.Equal(Padded(BitConverter.GetBytes(1.5f)), Written(4, (b, o) => BytesUtils.WriteSingle(b, o, 1.5f)));
      Assert.Equal(Padded(BitConverter.GetBytes(-2.25)), Written(8, (b, o) => BytesUtils.WriteDouble(b, o, -2.25)));
    }

    [Fact]
    public void WriteUInt32KeepsTheBitPattern() {
      Assert.Equal(Written(4, (b, o) => BytesUtils.WriteInt32(b, o, -1)), Written(4, (b, o) => BytesUtils.WriteUInt32(b, o, 0xFFFFFFFF)));
    }

  }

}
