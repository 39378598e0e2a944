/*
 * Binary stream helpers that read a UInt32 length-prefixed UTF-8 string and copy an exact byte
 * count between streams through a caller-supplied buffer.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// General-purpose utility functions.
/// </summary>

public static class Utils
{
	/// <summary>
	/// Read a string prefixed with its size as an UInt32.
	/// </summary>

	static public string ReadCustomString (this BinaryReader reader)
	{
		int strLen = (int)reader.ReadUInt32();
		byte[] buff = reader.ReadBytes(strLen);
		return Encoding.UTF8.GetString(buff);
	}

	/// <summary>
	/// Copy the specified number of bytes from one stream to the other.
	/// </summary>

	static public void CopyToStream (Stream src, Stream dst, byte[] buffer, int numBytes)
	{
		while (numBytes > 0)
		{
			int size = src.Read(buffer, 0, Math.Min(buffer.Length, numBytes));
			if (size == 0) throw new EndOfStreamException();
			dst.Write(buffer, 0, size);
			// Counts down by bytes actually read, since Read may return fewer: 10000 bytes through
			// a 4096 buffer go as 4096, 4096, 1808.
			numBytes -= size;
		}
	}
}
