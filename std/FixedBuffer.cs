/*
 * Value type whose Assign hands the destination and source pointers to Module.FixedBufferAssign.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct FixedBuffer
	{
		[SpecialName]
		public unsafe static void Assign(FixedBuffer* destination, FixedBuffer* source)
		{
			Module.FixedBufferAssign(destination, source);
		}
	}
}
