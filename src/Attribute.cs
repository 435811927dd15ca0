/*
 * Attaches a single MESH_ATTRIBUTE value to a GameObject as a component.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class Attribute : MonoBehaviour {

	public MESH_ATTRIBUTE m_MeshAttrib;
}
