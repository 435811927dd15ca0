/*
 * Keeps an in-memory list of BALLDATA records, each holding paired SPMax and SPMin point arrays,
 * two times, a speed range and two ratios. Initialize must run first: it creates the list and
 * fills it from the "TBL/BallData_zero" table, which LoadDataFromStream reads one value per line.
 * InsertData, EditBallData and DeleteData change the list, and SaveData writes it back in the same
 * line layout. Lookups go by ID, by name, at random, or through the cursor m_currIndex, which
 * DeleteData resets to zero.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class AIBallDataReader
{
     [HideInInspector]
     public List <BALLDATA> m_BallList;

     /// <summary>
     /// Next ID handed out by GetID. LoadDataFromStream overwrites it so that new records continue
     /// after the loaded ones.
     /// </summary>
     protected int m_LastID = 1000000;
     
     /// <summary>
     /// Cursor shared by GetCurrentBallData, GetPrevBallData and GetNextBallData. Every DeleteData
     /// call sets it back to 0.
     /// </summary>
     private int m_currIndex;
	
	protected float m_zoneWidth = 1.0f;

	public float ZoneWidth
	{
		set { m_zoneWidth = value; }
		get { return m_zoneWidth ;}
	} 

    
     /// <summary>
     /// Post-increment returns the current value and then advances it, so starting from 1000000 the
     /// first two calls yield 1000000 and 1000001.
     /// </summary>
     private int GetID()
     {
         return m_LastID++;
     }
    
     public bool Initialize()
     {       
          m_BallList = new List <BALLDATA>();
		  // Reset to the default before loading; the table's first line then replaces it.
		  ZoneWidth = 1.0f;
          return this.LoadDataAndroid();
     }

     /// <summary>
     /// Only the first count entries of SPMax and SPMin are copied into new arrays, so both inputs
     /// need at least count elements. Later changes to the caller's arrays do not reach the stored
     /// record.
     /// </summary>
     public void InsertData(string name, int count, Vector3[] SPMax, Vector3[] SPMin, float fInTime, float fOutTime, float fMinSpeed, float fMaxSpeed, float fThrowViewThrowRatio, float fHitViewThrowRatio)
     {   
          BALLDATA data = new BALLDATA();
          data.ID = GetID();
          data.dataname = name;
          data.count = count;
          data.SPMax = new Vector3[count];
          data.SPMin = new Vector3[count];

          data.fInTime = fInTime;
          data.fOutTime = fOutTime;
          data.fMinSpeed = fMinSpeed;
          data.fMaxSpeed = fMaxSpeed;
		  data.fThrowViewThrowRatio = fThrowViewThrowRatio;
		  data.fHitViewThrowRatio = fHitViewThrowRatio;
          
          for(int i = 0 ; i < count ; i++)
          {
              data.SPMax[i].x = SPMax[i].x;
              data.SPMax[i].y = SPMax[i].y;
              data.SPMax[i].z = SPMax[i].z;

              data.SPMin[i].x = SPMin[i].x;
              data.SPMin[i].y = SPMin[i].y;
              data.SPMin[i].z = SPMin[i].z;
          }

          // Names are not checked for duplicates, so name-based lookups, edits and deletes act on
          // the first match.
          m_BallList.Add(data);
     }

     /// <summary>
     /// Adds a record carrying only a fresh ID and the name, and returns it so the caller can fill
     /// in the rest on the same object.
     /// </summary>
     public BALLDATA InsertData(string name)
     {  
          BALLDATA data = new BALLDATA();
          
          data.ID = GetID();
          data.dataname = name;

          m_BallList.Add(data);
          return data;
     }
     
     public void DeleteData(string name)
     {       
          foreach(BALLDATA d in m_BallList)
          {
               if(d.dataname == name )
               {
                    // Returning right after Remove matters: letting the foreach continue over the
                    // changed list would throw.
                    m_BallList.Remove(d);
                    m_currIndex = 0;
                    return;
               }
          }
          // The cursor is reset even when no name matched.
          m_currIndex = 0;
     }

     private void Clear()
     {
          m_BallList.Clear();
     }

     /// <summary>
     /// Line layout is zone width, then record count. Each record follows as its ID, name and point
     /// count, then count SPMax points as x, y, z lines, count SPMin points the same way, and
     /// fInTime, fOutTime, fMinSpeed, fMaxSpeed, fThrowViewThrowRatio, fHitViewThrowRatio. SaveData
     /// writes this same order, so the two must change together.
     /// </summary>
     private bool LoadDataFromStream(StreamReader reader)
     {
          //read all data.
          Clear();
          string strRead;

		  strRead = reader.ReadLine();
		  ZoneWidth = float.Parse(strRead);

          strRead = reader.ReadLine();
          int count = int.Parse(strRead);
          
          // Vector3 is a struct, so assigning vec3 into an array stores a copy, and reusing it for
          // the next point leaves stored points unchanged.
          Vector3 vec3;
          BALLDATA inBallData = null;
          for( int i = 0; i < count; i++)
          {
               inBallData = new BALLDATA();

               strRead = reader.ReadLine();
               inBallData.ID = int.Parse(strRead);

               // This tracks the last record read, not the largest ID.
               m_LastID = inBallData.ID;

               inBallData.dataname = reader.ReadLine();
               
               strRead = reader.ReadLine();
               inBallData.count = int.Parse(strRead);

               inBallData.SPMax = new Vector3[inBallData.count];
               for( int j = 0; j < inBallData.count; j++)
               {
                    strRead = reader.ReadLine();
                    vec3.x = float.Parse(strRead);

                    strRead = reader.ReadLine();
                    vec3.y = float.Parse(strRead);

                    strRead = reader.ReadLine();
                    vec3.z = float.Parse(strRead);
                    
                    inBallData.SPMax[j] = vec3;
               }

               inBallData.SPMin = new Vector3[inBallData.count];
               for( int j = 0; j < inBallData.count; j++)
               {
                    strRead = reader.ReadLine();
                    vec3.x = float.Parse(strRead);
                    
                    strRead = reader.ReadLine();
                    vec3.y = float.Parse(strRead);
                    
                    strRead = reader.ReadLine();
                    vec3.z = float.Parse(strRead);
                    
                    inBallData.SPMin[j] = vec3;
               }

               strRead = reader.ReadLine();
               inBallData.fInTime = float.Parse(strRead);

               strRead = reader.ReadLine();
               inBallData.fOutTime = float.Parse(strRead);

               strRead = reader.ReadLine();
               inBallData.fMinSpeed = float.Parse(strRead);

               strRead = reader.ReadLine();
               inBallData.fMaxSpeed = float.Parse(strRead);
			   
			   strRead = reader.ReadLine();
			   inBallData.fThrowViewThrowRatio = float.Parse(strRead);
			   
			   strRead = reader.ReadLine();
			   inBallData.fHitViewThrowRatio = float.Parse(strRead);

               m_BallList.Add(inBallData);
          }

          // The increment starts new IDs one past the last record read. For IDs 1000000, 1000001,
          // 1000004 in that order, the next GetID returns 1000005.
          m_LastID++;
          // Closing the reader also closes the MemoryStream under it.
          reader.Close();
          return true;
     }
     
     public bool LoadDataAndroid()
     {
          TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL("TBL/BallData_zero") as TextAsset;
          // The table's raw bytes are wrapped in a reader, so StreamReader's default UTF-8
          // detection decodes the text.
          MemoryStream ms = new MemoryStream(ta.bytes);
          StreamReader sr = new StreamReader(ms);
          return LoadDataFromStream(sr);
     }

	public void SaveData()
     {  
          // The relative path resolves against the current working directory. CreateText replaces
          // any existing file.
          FileInfo fi = new FileInfo("./Assets/Resources/BallData.txt");
           StreamWriter sw = fi.CreateText();
		  // Values are written with current-culture ToString, which matches the culture-default
		  // float.Parse in LoadDataFromStream.
		  sw.WriteLine( ZoneWidth.ToString() );
          sw.WriteLine( m_BallList.Count.ToString() );
          foreach ( BALLDATA d in m_BallList )
          {
               sw.WriteLine(d.ID.ToString());
               sw.WriteLine(d.dataname);
               sw.WriteLine(d.count.ToString());
               
               for(int i = 0 ; i < d.count ; i++)
               {
                    sw.WriteLine(d.SPMax[i].x.ToString());
                    sw.WriteLine(d.SPMax[i].y.ToString());
                    sw.WriteLine(d.SPMax[i].z.ToString());
               }
               
               for(int i = 0 ; i < d.count ; i++)
               {
                    sw.WriteLine(d.SPMin[i].x.ToString());
                    sw.WriteLine(d.SPMin[i].y.ToString());
                    sw.WriteLine(d.SPMin[i].z.ToString());
               }
               
               sw.WriteLine(d.fInTime.ToString());
               sw.WriteLine(d.fOutTime.ToString());
               sw.WriteLine(d.fMinSpeed.ToString());
               sw.WriteLine(d.fMaxSpeed.ToString());
			   
			   sw.WriteLine(d.fThrowViewThrowRatio.ToString());
			   sw.WriteLine(d.fHitViewThrowRatio.ToString());
          }
          sw.Close();
     }
     
     /// <summary>
     /// Linear search by ID; returns null when none matches.
     /// </summary>
     public BALLDATA GetBallData(int ID)
     {   
          for(int i=0;i<m_BallList.Count;i++)
          {
               if(m_BallList[i].ID==ID)
                    return m_BallList[i];
          }
          return null;
     }
     
     /// <summary>
     /// Reads index 0 directly, so the list must hold at least one record.
     /// </summary>
     public BALLDATA Get1stBallData(out int ID)
     {
          ID = m_BallList[0].ID;
          return m_BallList[0];
     }
     
     public BALLDATA GetRandomBallData()
     {
          // Integer Random.Range excludes its upper bound, giving an index from 0 to Count - 1.
          int i = UnityEngine.Random.Range(0,m_BallList.Count);
          return m_BallList[i];
     }
     
     public BALLDATA GetBallData(string ballDataName)
     {
          foreach( BALLDATA d in m_BallList )
          {
               if ( d.dataname == ballDataName )
               {
                    return d;
               }
          }
          return null;
     }

     /// <summary>
     /// Returns null when the cursor is at or past the end, for example on an empty list.
     /// </summary>
     public BALLDATA GetCurrentBallData()
     {   
          if ( m_currIndex>=m_BallList.Count )
               return null;
          return m_BallList[m_currIndex];
     }
     /// <summary>
     /// Moves the cursor back and clamps it at 0, so repeated calls on the first record keep
     /// returning that record.
     /// </summary>
     public BALLDATA GetPrevBallData()
     {   
          m_currIndex--;
          if (m_currIndex<0)
          {
               m_currIndex =0;
          }
          return m_BallList[m_currIndex];
     }
     /// <summary>
     /// Moves the cursor forward and clamps it at the last index. With 3 records and the cursor at
     /// 2, it stays at 2.
     /// </summary>
     public BALLDATA GetNextBallData()
     {   
          m_currIndex++;
          if (m_currIndex>= m_BallList.Count)
          {
               m_currIndex = m_BallList.Count-1;
          }
          return m_BallList[m_currIndex];
     }

	 /// <summary>
	 /// Updates the first record with this name in place and keeps its ID; nothing happens when no
	 /// name matches. SPMax and SPMin need at least count elements.
	 /// </summary>
	 public void EditBallData(string name, int count, Vector3[] SPMax, Vector3[] SPMin, float fInTime, float fOutTime, float fMinSpeed, float fMaxSpeed, float fThrowViewThrowRatio, float fHitViewThrowRatio)
     {        
          foreach ( BALLDATA d in m_BallList )
          {
               if ( d.dataname == name )
               {
                    d.count = count;
                    
                    d.SPMax = null;
                    d.SPMax = new Vector3[count];
                    for(int i = 0 ; i < count ; i++)
                    {
                         d.SPMax[i].x = SPMax[i].x;
                         d.SPMax[i].y = SPMax[i].y;
                         d.SPMax[i].z = SPMax[i].z;
                    }
                    
                    d.SPMin = new Vector3[count];
                    for(int i = 0 ; i < count ; i++)
                    {
                         d.SPMin[i].x = SPMin[i].x;
                         d.SPMin[i].y = SPMin[i].y;
                         d.SPMin[i].z = SPMin[i].z;
                    }
                    
                    d.fInTime = fInTime;
                    d.fOutTime = fOutTime;
                    d.fMinSpeed = fMinSpeed;
                    d.fMaxSpeed = fMaxSpeed;
					
					d.fThrowViewThrowRatio = fThrowViewThrowRatio;
					d.fHitViewThrowRatio = fHitViewThrowRatio;
                    return;
               }
          }
     }
}
