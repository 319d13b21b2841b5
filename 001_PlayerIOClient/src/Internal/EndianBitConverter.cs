/*
 * Converts numbers to and from byte arrays in the byte order opposite to the host's. Each
 * BitConverter result or input goes through swap, which reverses a range of the array in place. On
 * a little-endian host GetBytes(1) gives 00 00 00 01 instead of 01 00 00 00, and ToInt32 reads
 * such big-endian bytes back as 1.
 */
using System;

namespace PlayerIOClient.Internal {
//Provides endian-swapped methods for the BitConverter
internal class EndianBitConverter
{
#region public methods
//Int32
public static byte[] GetBytes(int value)
{
return swap(BitConverter.GetBytes(value), sizeof(Int32), 0);
}
public static byte[] GetBytes(UInt32 value)
{
return swap(BitConverter.GetBytes(value), sizeof(UInt32), 0);
}
//Int64
public static byte[] GetBytes(Int64 value)
{
return swap(BitConverter.GetBytes(value), sizeof(Int64), 0);
}
//UInt16
public static byte[] GetBytes(UInt16 value)
{
return swap(BitConverter.GetBytes(value), sizeof(UInt16), 0);
}
//UInt64
public static byte[] GetBytes(UInt64 value)
{
return swap(BitConverter.GetBytes(value), sizeof(UInt64), 0);
}
//float
public static byte[] GetBytes(float value)
{
return swap(BitConverter.GetBytes(value), sizeof(Single), 0);
}
//double
public static byte[] GetBytes(double value)
{
return swap(BitConverter.GetBytes(value), sizeof(Double), 0);
}
//Int32
public static Int32 ToInt32(byte[] value, int startIndex, int length)
{
// The length bytes from startIndex are reversed inside the caller's own array before being read.
// The array is left altered, so a second call on it reads the bytes in the original order.
return BitConverter.ToInt32(swap(value, length, startIndex), startIndex);
}
public static UInt32 ToUInt32(byte[] value, int startIndex, int length)
{
return BitConverter.ToUInt32(swap(value, length, startIndex), startIndex);
}
//Int64
public static Int64 ToInt64(byte[] value, int startIndex, int length)
{
return BitConverter.ToInt64(swap(value, length, startIndex), startIndex);
}
public static UInt64 ToUInt64(byte[] value, int startIndex, int length)
{
return BitConverter.ToUInt64(swap(value, length, startIndex), startIndex);
}
//float
public static float ToSingle(byte[] value, int startIndex, int length)
{
return BitConverter.ToSingle(swap(value, length, startIndex), startIndex);
}
//double
public static double ToDouble(byte[] value, int startIndex, int length)
{
return BitConverter.ToDouble(swap(value, length, startIndex), startIndex);
}
#endregion //public methods

#region private methods
// Convert big endian (PowerPC) to little endian (Intel) or vice versa
private static byte[] swap(byte[] input, int length, int startIndex)
{
// Only the given range is reversed; bytes outside startIndex to startIndex+length are untouched,
// and the same array is returned rather than a copy.
Array.Reverse(input, startIndex, length);
return input;
}
#endregion //private methods
}
}
