/*
 * A 24-byte native value type whose copy assignment and destruction are forwarded, as raw
 * pointers, to Module1.crf and Module1.cnp.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct NativeHandle
	{
		[SpecialName]
		public unsafe static void Assign(NativeHandle* target, NativeHandle* source)
		{
			Module1.crf(target, source);
		}

		[SpecialName]
		public unsafe static void Destroy(NativeHandle* target)
		{
			Module1.cnp(target);
		}

		/// <summary>
		/// Only 8 bytes are declared here; the Size of 24 in StructLayout reserves the rest of the
		/// native object's footprint.
		/// </summary>
		private long storage;
	}
}
