/*
 * Orders popups by Type descending, because right is compared to left, and then by ShowIndex
 * ascending. Type 2 sorts before Type 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CompareShowRule : IComparer<PackageADPopup>
{

    public int Compare(PackageADPopup left, PackageADPopup right)
    {

		int sortvalue =  (int)right.Type;
		int sortvalue2 =  (int)left.Type;
		if(right.Type != left.Type)
			return sortvalue.CompareTo(sortvalue2);
		
        return  left.ShowIndex.CompareTo(right.ShowIndex);
    }
	
}
