/*
 * An opaque 24-byte value laid out to match a native buffer; copying and releasing it go through
 * native routines that take pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct NativeBuffer
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeBuffer* target, NativeBuffer* source)
		{
			Module1.ero(target, source);
		}

		[SpecialName]
		public unsafe static void Release(NativeBuffer* buffer)
		{
			Module1.edf(buffer);
		}

		/// <summary>
		/// Only the first 8 of the 24 bytes are named; Size reserves the rest.
		/// </summary>
		private long data;
	}
}
