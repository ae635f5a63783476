/*
 * Byte bit flags that are combined with OR; for example, Loop | Active is 8 + 128 = 136, and the
 * bits 16, 32 and 64 have no name.
 */
using System;

[Flags]
public enum SADFlag : byte
{
	EndToNext = 1,
	TimeToNext = 2,
	BackPlay = 4,
	Loop = 8,
	Active = 128
}
