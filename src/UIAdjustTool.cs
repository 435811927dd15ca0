/*
 * Saves and restores the local transforms of UI objects for the current scene through a text file.
 * SaveUIInfo walks a GameObject's children and writes each child's hierarchy path, position, Euler
 * angles and scale to Assets/Resources/<scene>_UIInfo.txt. LoadUIInfo finds "UI Root" and applies
 * those values again, reading the same file as a Resources text asset.
 */
using UnityEngine;

using System.IO;
public class UIAdjustTool  {
	/// <summary>
	/// Opened and closed only inside SaveUIInfo, so ChildCallBack can only run while a save is in
	/// progress.
	/// </summary>
	StreamWriter writer;
	// Use this for initialization
	public UIAdjustTool()
	{
	}

	~UIAdjustTool()
	{
	}

	void ChildCallBack(GameObject child)
	{
		if(child == null) return;
		// Saving activates any inactive child it reaches, which changes the scene.
		if(!child.activeInHierarchy)
			child.SetActive(true);


		string localname =  GameObjectUtil.GetHiberarchyPosition(child,"/");
		// The blank line and the "gameObject:" prefix together mark where each record starts,
		// which LoadUIInfoInObject splits on.
		writer.WriteLine("");
		writer.WriteLine("gameObject:"+localname);
		// The label has no separator, so a line reads like "position(1.0, 2.0, 0.0)", and the
		// loader strips the "position(" prefix.
		writer.WriteLine("position"+ child.transform.localPosition.ToString());
		writer.WriteLine("eulerAngles"+ child.transform.localEulerAngles.ToString());
		writer.WriteLine("localScale"+ child.transform.localScale.ToString());
		Debug.Log(localname);
	}


	public void LoadUIInfo()
	{
		string scenename =Application.loadedLevelName;
		// The file's existence is checked on disk, but the data is read through Resources.Load by
		// name.
		FileInfo fileinfo = new FileInfo("./Assets/Resources/" +scenename +"_UIInfo.txt");
		if(!fileinfo.Exists){
			Debug.Log("fileinfo not exist for scene:" + scenename);
			return;
		}
		GameObject rootobj = GameObject.Find("UI Root");
		if(rootobj != null)
			LoadUIInfoInObject(scenename, rootobj);
		else
			Debug.Log("Not found in Scene : "+scenename + "UI Root");

	}

	

	public void LoadUIInfoInObject(string resourceName, GameObject rootObj)
	{
		
		TextAsset textasset = Resources.Load(resourceName+"_UIInfo") as TextAsset;
		string data = textasset.text;

		string name;
		Vector3 tempVec3   = new Vector3(0,0,0);

		string [] mat_Datas = data.Split(new string[]{"gameObject:"},System.StringSplitOptions.RemoveEmptyEntries);
		for(int i=0;i< mat_Datas.Length ;i++)
		{
			string[] lines = mat_Datas[i].Split(new string[]{"\r\n"},System.StringSplitOptions.RemoveEmptyEntries);
			// A record must be exactly four lines (path, position, angles, scale); any other count
			// is skipped.
			if(lines.Length !=4)
				continue;;
				
	
			name = lines[0];
			GameObject obj = GameObjectUtil.Find(rootObj,name);
			if(obj == null)
			{
				Debug.Log("Not Found :" + name);
				continue;
			}

			GameObjectUtil.AssignValueToVector3(lines[1],"position(",ref tempVec3);
			obj.transform.localPosition = tempVec3;
			GameObjectUtil.AssignValueToVector3(lines[2],"eulerAngles(",ref tempVec3);
			obj.transform.localEulerAngles = tempVec3;
			GameObjectUtil.AssignValueToVector3(lines[3],"localScale(",ref tempVec3);
			obj.transform.localScale = tempVec3;

			Debug.Log("Assign Success");
		}
		
	}


	public void SaveUIInfo(GameObject go)
	{
		string scenename =Application.loadedLevelName;

		FileInfo fileinfo = new FileInfo("./Assets/Resources/" +scenename +"_UIInfo.txt");
		
		writer = fileinfo.CreateText();
		
		GameObjectUtil.IterateChildren(go,ChildCallBack,true);

		writer.Close();
	}
	
}
