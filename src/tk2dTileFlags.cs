using System;

/// <summary>
/// Flags sit in bits 24 and up, leaving the lower 24 bits free; combine with bitwise OR.
/// </summary>
[Flags]
public enum tk2dTileFlags
{				    // | 24 ... 32 |
	None     = 0,   // |xxxxxxx-|
	FlipX    = 1 << 24, // |xxxxxxx0|
	FlipY    = 1 << 25, // |xxxxxx0x|
	Rot90    = 1 << 26, // |xxxxx0xx|
}
