/*
 * Commentator entry with a type ID, a priority and a ten-slot list of uint IDs.
 */
using UnityEngine;

public class BCommentatorData
{
	public ushort TypeID;
	public byte Priority;
	public uint[] CommentatorList = new uint[10];
}
