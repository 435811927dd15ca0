/*
 * Holds a card's unique ID and stamina byte for a pitcher record.
 */
using LitJson;
using UnityEngine;

public class CardGameRecordPitcher
{
  public int nCardUID;
  public byte btStamina;
}
