/*
 * Holds a batter's card identifier together with a one-byte result value.
 */
using UnityEngine;

public class CardGameRecordBatter
{
	public int nCardUID;
	public byte btResultValue;
}
