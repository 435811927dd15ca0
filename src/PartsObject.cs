/*
 * Holds a fixed-size array of part GameObjects that are filled by index, textured by name,
 * switched on or off together and destroyed as a set. Initilaize must run first to allocate the
 * array. Destroy releases every non-null part and drops the array, so Initilaize must run again
 * before reuse.
 */
using UnityEngine;

public class PartsObject
{
    GameObject[] m_Object = null;

    public void Initilaize(int objectSize)
    {
        m_Object = new GameObject[objectSize];
    }

    public void Destroy()
    {
        foreach (GameObject obj in m_Object)
        {
            if (obj != null)
            {
                GameObject.Destroy(obj);
            }
        }

        m_Object = null;
    }

    public void SetObject(int idx, GameObject go)
    {
        // idx must lie within the size given to Initilaize. Each material on every child
        // SkinnedMeshRenderer gets the shader that Shader.Find returns for its current shader
        // name.
        m_Object[idx] = go;

        SkinnedMeshRenderer[] mrcs = m_Object[idx].GetComponentsInChildren<SkinnedMeshRenderer>();

        if (mrcs != null)
        {
            for (int i = 0; i < mrcs.Length; i++)
            {
                for (int j = 0; j < mrcs[i].materials.Length; j++)
                {
                    mrcs[i].materials[j].shader = Shader.Find(mrcs[i].materials[j].shader.name);
                }
            }
        }
    }

    public void SetTexture(string name, Texture texture)
    {
        for (int i = 0; i < m_Object.Length; ++i)
        {
            // Every part whose name matches gets the texture, not just the first one.
            if (m_Object[i].name == name)
            {
                SkinnedMeshRenderer mr = m_Object[i].GetComponent<SkinnedMeshRenderer>();
                // The texture goes on the renderer's first material.
                mr.material.SetTexture("_MainTex", texture);
            }
        }
    }

   

    public void SetActive(bool bActive)
    {
        LevelOfDetail LoD = null;
        for (int i = 0; i < m_Object.Length; ++i)
        {
            if (m_Object[i] != null)
            {
                // Each non-null part's LevelOfDetail is given the same state before the GameObject
                // itself is switched, and empty slots are skipped.
                LoD = m_Object[i].GetComponent<LevelOfDetail>();
                if (LoD != null)
                {
                    LoD.SetEnable(bActive);
                }

                m_Object[i].SetActive(bActive);
            }

        }
    }
}
