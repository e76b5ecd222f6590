/*
 * Value type whose Assign hands the destination and source pointers to Module.FixedBlockAssign.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct FixedBlock
	{
		[SpecialName]
		public unsafe static void Assign(FixedBlock* destination, FixedBlock* source)
		{
			Module.FixedBlockAssign(destination, source);
		}
	}
}
