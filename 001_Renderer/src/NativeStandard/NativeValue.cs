/*
 * Wraps a native value as a 24-byte struct whose copy and destruction go through Module1 calls on
 * raw pointers.
 */
namespace NativeStandard
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Size = 0x18)]
	[System.Runtime.CompilerServices.NativeCppClass]
	public struct NativeValue
	{
		private long m_Storage;

		public static unsafe void CopyAssign(NativeValue* destination, NativeValue* source)
		{
			Module1.bbnl(destination, source);
		}

		public static unsafe void Destroy(NativeValue* value)
		{
			Module1.amjc(value);
		}
	}
}
