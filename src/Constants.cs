/*
 * Sizes of the packet header fields, adding up to a 7-byte head, plus message type codes used by
 * the socket code.
 */
using System;

public class Constants
{
	public const int TypeSize = sizeof(byte);	// Type 1 byte.
	public const int TagSize = sizeof(Int16);	// Tag 2 byte.
	public const int LenSize = sizeof(Int32);	// Len 4 byte.
	public const int HeadSize = TypeSize + TagSize + LenSize;
    public const int EnergeMsg = 1;
    public const int GameMsg = 2;
    public const int CommonNotifyMsg = 100;
}
