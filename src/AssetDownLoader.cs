/*
 * Downloads one asset bundle through Unity's versioned cache and exposes its status, progress and
 * resulting bundle. A single coroutine does the work, and Update mirrors the request's progress
 * each frame.
 */
using UnityEngine;
using System.Collections;
using System;

public class AssetDownLoader : MonoBehaviour
{
	AssetBundle m_AssetBundle;
	
	WWW	m_WWW;
	
	ASSET_DOWN_STATUS m_Status;
	
	float	m_fLastProgress = 0.0f;
	
	IEnumerator	DataDown( string URL , int version ) 
	{ 
		//URL이 활성화 될때까지 대기함
		m_WWW = WWW.LoadFromCacheOrDownload(URL , version);
		yield return m_WWW;

		//로드된 번들을 assetBundle에 등록
		m_AssetBundle = m_WWW.assetBundle;
		
		// Completion is reported whether or not a bundle came back, so callers should check
		// GetAssetBundle for null.
		m_Status = ASSET_DOWN_STATUS.eADS_COMPLETE;

		m_WWW.Dispose ();
		m_WWW = null;
	}
	
	public void StartDownLoad( string URL , int version )
	{
		// A loader runs once; any status other than eADS_NONE refuses a second start.
		if( m_Status != ASSET_DOWN_STATUS.eADS_NONE )
		{
			Debug.LogWarning(" AssetDownLoader Already Started!! URL :" + URL + ", Version :" + version);
			return;
		}

		m_Status = ASSET_DOWN_STATUS.eADS_START;
		
		StartCoroutine( DataDown(URL, version ) );
	}	
	
	public float GetProgress()
	{
		return m_fLastProgress;		
	}
	
	public ASSET_DOWN_STATUS GetStatus()
	{
		return m_Status;
	}
	
	public AssetBundle GetAssetBundle()
	{
		return m_AssetBundle;
	}
	
	/// <summary>
	/// After the request is disposed, m_fLastProgress keeps the last value read.
	/// </summary>
	void Update()
	{
		if( m_WWW != null )
			m_fLastProgress = m_WWW.progress;
	}
}
