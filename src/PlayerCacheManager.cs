/*
 * Caches prefabs and other assets loaded from asset bundles, keyed by their bundle URL, and falls
 * back to Resources loading when an entry is not cached. AddObj and AddObj_Texture must run before
 * the matching GetObj calls for bundle data, because GetObj treats a bundle that exists but was
 * not preloaded as an error. Cached prefabs are parented under this persistent object and kept
 * inactive. GetObj hands out clones of them, while FindObj activates and returns the cached
 * instance itself. DeleteObj and ClearAll destroy the cached objects themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class PlayerCacheManager : MonoBehaviour
{
    /// <summary>
    /// Keyed by the URL from GetAssetBundleFileURL, not by the name passed to AddObj, so FindObj,
    /// DeactiveObj and DeleteObj need that URL, and a raw name will miss.
    /// </summary>
    private	Dictionary<string,GameObject> dicObj = new Dictionary<string,GameObject>();
    /// <summary>
    /// Non-GameObject assets, also keyed by bundle URL; ClearAll destroys these as well.
    /// </summary>
    private	Dictionary<string,Object> dicObj_Texture = new Dictionary<string,Object>();

	void Awake()
	{
		// Keeps the manager, and the cached prefabs parented to it, alive across scene loads.
		DontDestroyOnLoad( this);
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void AddObj(string key)
    {
        string path = Singlton<AssetBundleManager>.I.GetAssetBundleFileURL( key );

        // Only bundle-backed names are cached; a name with no bundle file is skipped silently, and
        // GetObj later serves it from Resources instead.
        if (Singlton<AssetBundleManager>.I.Is_AssetBundleFileExist(Path.GetFileName(path)) == false)
            return;
        if(dicObj.ContainsKey(path))
            return;
     
        GameObject Obj = Singlton<AssetBundleManager>.I.LoadData(key) ;
        if (Obj != null)
        {
            Obj.transform.parent = gameObject.transform;
            //셰이더 갱신
            SkinnedMeshRenderer[] meshArray = Obj.GetComponentsInChildren<SkinnedMeshRenderer>();
            for(int i= 0; i < meshArray.Length ; i++)
            {
                for(int j = 0 ; j < meshArray[i].sharedMaterials.Length ; j++)
                {
                    string szShaderName = meshArray[i].sharedMaterials[j].shader.name;
                    // Materials using these two shaders take the shader from scene objects named
                    // Shader and Shader2, and keep their current shader if those objects are
                    // absent. Every other material is rebound to the shader of the same name that
                    // Shader.Find returns.
                    if(szShaderName.Contains("Reflective/Diffuse"))
                    {   
                        GameObject temp = GameObject.Find("Shader");
                        if(temp != null)
                            meshArray[i].sharedMaterials[j].shader = temp.GetComponent<MeshRenderer>().material.shader;
                    }
                    else if (szShaderName.Contains("Mobile/VertexLit"))
                    {
                        GameObject temp = GameObject.Find("Shader2");
                        if(temp != null)
                          meshArray[i].sharedMaterials[j].shader = temp.GetComponent<MeshRenderer>().material.shader;
                    }
                    else
                    {
                        Shader refShader = Shader.Find(szShaderName);
                        if(refShader != null)
                        {
                             // sharedMaterials is the material asset itself, so every renderer
                             // sharing it sees the new shader.
                             meshArray[i].sharedMaterials[j].shader = refShader;
                        }
                        else
                        {
                            Debug.LogWarning("unable to find shader : "+szShaderName);
                        }
                    }

                 }   
            }
         
            MeshRenderer[] meshArray2 = Obj.GetComponentsInChildren<MeshRenderer>();
            for(int i= 0; i < meshArray2.Length ; i++)
            {
                // Unlike sharedMaterials above, materials gives this renderer its own material
                // copies, so this rebind affects only this renderer.
                for(int j = 0 ; j < meshArray2[i].materials.Length ; j++)
                {
                    string szShaderName = meshArray2[i].materials[j].shader.name;

                    Shader refShader = Shader.Find(szShaderName);

                    if(refShader != null)
                    {
                        meshArray2[i].materials[j].shader = refShader;
                    }
                    else
                    {
                        Debug.LogWarning("unable to find shader : "+szShaderName);
                    }
                }

            }
            
            //셰이더 갱신
            Projector[] projectorArray = Obj.GetComponentsInChildren<Projector>();
            for(int i= 0; i < projectorArray.Length ; i++)
            {
                string szShaderName = projectorArray[i].material.shader.name;
                Shader refShader = Shader.Find(szShaderName);
                   
                if(refShader != null)
                {
                    projectorArray[i].material.shader = refShader;
                }
                else
                {
                    Debug.LogWarning("unable to find shader : "+szShaderName);
                }
            }
         
            Obj.SetActive(false); // 보관상태니까
            // Add throws on a duplicate key; the ContainsKey check above is what prevents that.
            dicObj.Add(path, Obj);        
        }
    }

    public GameObject FindObj(string key)
    {
        GameObject Obj = null;
        // The cached instance itself is activated and returned, not a copy, so changes made by the
        // caller alter the cache entry.
        if (dicObj.TryGetValue(key, out Obj))
        {
            Obj.SetActive(true);
        }

        return Obj;
    }

    //필요하면 있으면 로딩하고 없으면 읽어서 로딩
    public GameObject GetObj(string FileName)
    {
        GameObject Obj = FindObj(Singlton<AssetBundleManager>.I.GetAssetBundleFileURL( FileName ) );

        if( Obj == null )
        {
            // A bundle that exists but is not cached means AddObj was not called first. This is
            // reported as an error instead of the bundle being loaded here.
            if (Singlton<AssetBundleManager>.I.Is_AssetBundleFileExist(Path.GetFileName(Singlton<AssetBundleManager>.I.GetAssetBundleFileURL(FileName))))
            {
                Debug.LogError(FileName + "  : 선로딩 됐어야 하는 데이터가 선로딩이 안돼있음!");
                return null;
            }

            Object prObj = Resources.Load( FileName );
            if( prObj == null)
            {
                Debug.LogError( FileName + "  : 리소스에서 찾을 수 없음" );
                return null;
            }
            return Object.Instantiate(prObj) as GameObject;
        }
        else
        {
            // The template is activated only for the copy, so the clone starts active, and then it
            // returns to inactive storage.
            Obj.SetActive(true);
            GameObject ObjClone = Object.Instantiate(Obj) as GameObject;
            Obj.SetActive(false);
            return ObjClone;
        }
    }


    public void DeactiveObj(string key)
    {
        GameObject Obj = null;
        if (dicObj.TryGetValue(key, out Obj))
        {
            Obj.SetActive(false);
        }
    }

    public void DeactiveObjAll()
    {
        foreach (GameObject go in dicObj.Values)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }
    }

    //메모리에서 짤라내는 거임 .. AddObj 로 추가한 것만 : Resources 로 불러온건 이거로 밀어버리면 안됨
    public void DeleteObj(string key)
    {
        GameObject Obj = null;
        if (dicObj.TryGetValue(key, out Obj))
        {
            if (Obj != null)
            {
                // Destroy takes effect at the end of the frame; the key is removed below whether
                // or not it was present.
                Destroy(Obj);
            }
        }
        dicObj.Remove(key);
    }

    //이것도 메모리 짤입니다..
    public void ClearAll()
    {
        foreach (GameObject go in dicObj.Values)
        {
            if (go != null)
            {
                Destroy(go);
            }
        }
        dicObj.Clear();

        foreach (Object refObj in dicObj_Texture.Values)
        {
            if (refObj != null)
            {
                Destroy(refObj);
            }
        }
        dicObj_Texture.Clear();

        // Because Destroy is deferred, childCount does not drop during the loop, so indexing by i
        // reaches every child, including ones never added through AddObj.
        for (int i = 0; i < gameObject.transform.childCount ; ++i) 
        {
            Destroy(gameObject.transform.GetChild(i).gameObject);
        }
    }

    public void AddObj_Texture( string key )
    {
        string path = Singlton<AssetBundleManager>.I.GetAssetBundleFileURL( key );

        if( Singlton<AssetBundleManager>.I.Is_AssetBundleFileExist( Path.GetFileName( path ) ) == false )
            return;

        // Same duplicate guard as AddObj, done through the lookup; a cached null cannot occur
        // because only non-null results are added.
        if( FindObj_Texture( path ) != null ) 
            return;

			Object Obj = Singlton<AssetBundleManager>.I.LoadData_Object(key, false);

        if (Obj != null)
        {
            dicObj_Texture.Add(path, Obj);
        }
    }

    public Object FindObj_Texture( string key )
    {
        Object Obj = null;
        dicObj_Texture.TryGetValue(key, out Obj);
        return Obj;
    }

    //따로 로딩을 안했어도 필요하면 있으면 로딩하고 없으면 읽어서 로딩
    public Object GetObj_Texture(string FileName, bool bLogError = false)
    {
        Object Obj = FindObj_Texture( Singlton<AssetBundleManager>.I.GetAssetBundleFileURL( FileName ) );
        if( Obj == null )
        {
            Obj = Resources.Load( FileName );
            if( Obj == null)
            {
                if (bLogError == true)
                {
                    Debug.LogError( FileName + "  : 리소스에서 찾을 수 없음" );
                }
                return null;
            }
            // This Resources fallback returns a new Instantiate copy, while a cache hit returns
            // the shared cached asset itself. Unlike GetObj, a bundle that exists but was not
            // preloaded is not reported here.
            return Object.Instantiate( Obj );
        }
        else
        {
            return Obj as Object;
        }
    }
} 
