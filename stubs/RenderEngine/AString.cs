// Stands in for the render engine's native value types inside its data structs: AString (a string),
// the arrays of AString behind the popups, and the byte and bool arrays. They live inline in the
// XC*Data structs, so a struct can be copied and compared as plain memory.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// A string of at most Capacity - 1 characters, zero-terminated, the unused end kept at zero.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct AString
	{
		public const int Capacity = 512;
		public fixed char Chars[Capacity];

		public string Get()
		{
			fixed (char* Text = Chars)
			{
				return new string(Text);
			}
		}

		public void Set(string Value)
		{
			fixed (char* Text = Chars)
			{
				Copy(Value, Text, Capacity);
			}
		}

		// Copies what fits and clears the rest, so that equal strings are equal bytes.
		internal static void Copy(string Value, char* Destination, int Length)
		{
			int Count = Value == null ? 0 : Math.Min(Value.Length, Length - 1);
			for (int i = 0; i < Length; i++)
			{
				Destination[i] = i < Count ? Value[i] : '\0';
			}
		}
	}

	/// <summary>
	/// The items of a popup: at most Capacity strings of at most ItemLength - 1 characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct AStringArray
	{
		public const int Capacity = 128;
		public const int ItemLength = 64;
		public int Count;
		public fixed char Items[Capacity * ItemLength];

		public ArrayList Get()
		{
			ArrayList List = new ArrayList();
			fixed (char* Text = Items)
			{
				for (int i = 0; i < Count; i++)
				{
					List.Add(new string(Text + i * ItemLength));
				}
			}
			return List;
		}

		public void Set(ArrayList Value)
		{
			Count = Value == null ? 0 : Math.Min(Value.Count, Capacity);
			fixed (char* Text = Items)
			{
				for (int i = 0; i < Capacity; i++)
				{
					AString.Copy(i < Count ? Convert.ToString(Value[i]) : null, Text + i * ItemLength, ItemLength);
				}
			}
		}
	}

	/// <summary>
	/// A block of bytes (an image) in unmanaged memory that the array owns.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct AByteArray
	{
		public byte* Bytes;
		public int Length;

		public byte[] Get()
		{
			if (Bytes == null) { return null; }
			byte[] Value = new byte[Length];
			Marshal.Copy((IntPtr)Bytes, Value, 0, Length);
			return Value;
		}

		public void Set(byte[] Value)
		{
			if (Bytes != null) { Marshal.FreeHGlobal((IntPtr)Bytes); }
			Bytes = null;
			Length = 0;
			if (Value == null) { return; }
			Bytes = (byte*)Marshal.AllocHGlobal(Math.Max(Value.Length, 1));
			Length = Value.Length;
			Marshal.Copy(Value, 0, (IntPtr)Bytes, Value.Length);
		}
	}

	/// <summary>
	/// A list of flags, at most Capacity.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct ABoolArray
	{
		public const int Capacity = 128;
		public int Count;
		public fixed bool Items[Capacity];

		public bool[] Get()
		{
			bool[] Value = new bool[Count];
			for (int i = 0; i < Count; i++)
			{
				Value[i] = Items[i];
			}
			return Value;
		}

		public void Set(bool[] Value)
		{
			Count = Value == null ? 0 : Math.Min(Value.Length, Capacity);
			for (int i = 0; i < Capacity; i++)
			{
				Items[i] = i < Count && Value[i];
			}
		}
	}
}
