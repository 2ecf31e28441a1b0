/*
 * Bit flags for context startup; AUTOMATIC is 0 with neither bit set.
 */
using System;

namespace strange.extensions.context.api
{
	/// <summary>
	/// Combining MANUAL_MAPPING and MANUAL_LAUNCH gives 3, which names no single member.
	/// </summary>
	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC = 0,
		MANUAL_MAPPING = 1,
		MANUAL_LAUNCH = 2
	}
}
