using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct FixedBuffer
	{
		[SpecialName]
		public unsafe static void Assign(FixedBuffer* s, FixedBuffer* t)
		{
			Module1.lu(s, t);
		}
	}
}
