/*
 * Pairs an AI player with its base group object on the minimap.
 */
using UnityEngine;

public class MinimapItem
{
	public AIPlayer			m_AIPlayer;
	public GameObject		m_MM_BaseGroup;
}
