/*
 * Indexes this object's children by name and uses that index for shadow placement and shader
 * swaps. Start or FindBiped, whichever runs first, builds the index, and Start then caches Bip001,
 * the shadow projector, the shadow camera and eleven named parts. The two Change methods swap the
 * shader on those parts, so they need Start to have run. Each frame, Update keeps the projector,
 * and the camera when present, above Bip001.
 */
using UnityEngine;
using System.Collections.Generic;


public class ShadowLinker : MonoBehaviour {
	
	//GameObject is all player's child
	Dictionary<string, GameObject> m_BipedFinder;
	private GameObject m_Biped001 = null;
	private GameObject m_ShadowProj = null;
	private GameObject m_ShadowCamera = null;
	
	private GameObject[] 	m_Material;
	private Shader		m_WBShader = null;
	private Shader		m_MDiffuseShader = null;
	
	private int 		m_ChildCount = 0;
	
	
	void ChildCallBack(GameObject child)
	{		
		// Dictionary.Add throws on a repeated key, so two children sharing a name break the index
		// build.
		m_BipedFinder.Add(child.name, child);
		++m_ChildCount;
	}
	
	
	// Use this for initialization
	void Start ()
	{
		if(null == m_BipedFinder)
		{
			m_BipedFinder = new Dictionary<string, GameObject>();
			GameObjectUtil.IterateChildren(gameObject, ChildCallBack, true);	
		}
		
		m_Biped001 = FindBiped("Bip001");
		m_ShadowProj = FindBiped("ShadowProj");
		m_ShadowCamera = FindBiped("ShadowCamera");
		
		// Entries 0 to 9 are dereferenced without null checks when shaders change, so those parts
		// must exist; only Bat_00 may be missing.
		m_Material = new GameObject[11];
		m_Material[ 0] = FindBiped("Arm");
		m_Material[ 1] = FindBiped("Back_name");
		m_Material[ 2] = FindBiped("Back_number");
		m_Material[ 3] = FindBiped("Cap");
		m_Material[ 4] = FindBiped("Face");
		m_Material[ 5] = FindBiped("L_hand");
		m_Material[ 6] = FindBiped("Pants");
		m_Material[ 7] = FindBiped("R_hand");
		m_Material[ 8] = FindBiped("Shose");
		m_Material[ 9] = FindBiped("Up_body");
		m_Material[10] = FindBiped("Bat_00");
		
		
		
		// Both shaders are looked up by name once, and the Change methods reuse these references.
		m_WBShader = Shader.Find( "FullCount/Basic" );
		m_MDiffuseShader = Shader.Find("Mobile/Diffuse");
	}
	
	public void	ChangeDiffuseShader()
	{
		// Reading renderer.material gives this renderer its own material instance, so other
		// objects sharing that material keep their shader.
		m_Material[ 0].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 1].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 2].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 3].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 4].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 5].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 6].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 7].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 8].renderer.material.shader = m_MDiffuseShader;
		m_Material[ 9].renderer.material.shader = m_MDiffuseShader;
		if(null != m_Material[10])
			m_Material[10].renderer.material.shader = m_MDiffuseShader;
	}
	
	public void	ChangeWBShader()
	{
		m_Material[ 0].renderer.material.shader = m_WBShader;
		m_Material[ 1].renderer.material.shader = m_WBShader;
		m_Material[ 2].renderer.material.shader = m_WBShader;
		m_Material[ 3].renderer.material.shader = m_WBShader;
		m_Material[ 4].renderer.material.shader = m_WBShader;
		m_Material[ 5].renderer.material.shader = m_WBShader;
		m_Material[ 6].renderer.material.shader = m_WBShader;
		m_Material[ 7].renderer.material.shader = m_WBShader;
		m_Material[ 8].renderer.material.shader = m_WBShader;
		m_Material[ 9].renderer.material.shader = m_WBShader;
		if(null != m_Material[10])
			m_Material[10].renderer.material.shader = m_WBShader;
	}
	
	
	public GameObject FindBiped(string bipedName)
	{
		if(null == m_BipedFinder)
		{
			m_BipedFinder = new Dictionary<string, GameObject>();
			GameObjectUtil.IterateChildren(gameObject, ChildCallBack, true);	
		}
		// TryGetValue leaves go null for an unknown name, so callers get null rather than an
		// exception.
		GameObject go = null;
		m_BipedFinder.TryGetValue(bipedName, out go);
		return go;
	}
	
	/// <summary>
	/// Unparents the children of every indexed object; it iterates the index without building it,
	/// so Start or FindBiped must run first.
	/// </summary>
	public void	DetachAll()
	{
		foreach( KeyValuePair<string, GameObject> idx in m_BipedFinder)
		{
			idx.Value.transform.DetachChildren();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(null != m_ShadowProj && null != m_Biped001)
		{
			Vector3 pos = m_Biped001.transform.position;
			if(null != m_ShadowCamera)
			{
				// The projector and camera follow Bip001 in x and z but sit at fixed heights of
				// 8.6 and 11.3.
				pos.y = 8.6f;
				m_ShadowProj.transform.position = pos;
				pos.y = 11.3f;
				m_ShadowCamera.transform.position = pos;
			}
			else
			{
				// Without a shadow camera, the projector sits at a lower fixed height instead.
				pos.y = 0.5f;
				m_ShadowProj.transform.position = pos;
			}
		}
	}
}
