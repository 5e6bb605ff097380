/*
 * Stores primitive values into a byte array at a given offset by writing them through a pinned
 * pointer, so each value lands in the machine's native byte order and the offset need not be
 * aligned.
 */
using System;

namespace Easily.Utils
{

    public static class BytesUtils
    {

        public unsafe static void WriteInt16(byte[] bytes, int offset, Int16 value)
        {
            // Indexing checks only bytes[offset]; the caller must keep offset plus the value's
            // size (two bytes here) within the array.
            fixed (byte* p = &bytes[offset])
                *(Int16*) p = value;
        }


        public unsafe static void WriteUInt16(byte[] bytes, int offset, UInt16 value)
        {
            fixed (byte* p = &bytes[offset])
                *(UInt16*) p = value;
        }


        public unsafe static void WriteInt32(byte[] bytes, int offset, Int32 value)
        {
            fixed (byte* p = &bytes[offset])
                *(Int32*) p = value;
        }


        public unsafe static void WriteUInt32(byte[] bytes, int offset, UInt32 value)
        {
            // Unless compiled with overflow checking, the cast keeps the bit pattern, so uint
            // 4294967295 is stored as int -1, the same four 0xFF bytes.
            fixed (byte* p = &bytes[offset])
                *(Int32*) p = (Int32) value;
        }


        public unsafe static void WriteInt64(byte[] bytes, int offset, Int64 value)
        {
            fixed (byte* p = &bytes[offset])
                *(Int64*) p = value;
        }


        public unsafe static void WriteUInt64(byte[] bytes, int offset, UInt64 value)
        {
            fixed (byte* p = &bytes[offset])
                *(Int64*) p = (Int64) value;
        }


        public unsafe static void WriteSingle(byte[] bytes, int offset, Single value)
        {
            fixed (byte* p = &bytes[offset])
                *(Single*) p = value;
        }


        public unsafe static void WriteDouble(byte[] bytes, int offset, Double value)
        {
            fixed (byte* p = &bytes[offset])
                *(Double*) p = value;
        }

    }

}
