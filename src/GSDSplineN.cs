/*
 * A component that disables itself in Start, and whose object and Transform can be hidden from or
 * shown in the Hierarchy together.
 */
using UnityEngine;
using System;

public class GSDSplineN:MonoBehaviour
{
	
	void Start () 
	{
		enabled = false;
	}

	public void ToggleHideFlags(Boolean bIsHidden)
	{
		if (bIsHidden)
		{
			hideFlags = HideFlags.HideInHierarchy;
			transform.hideFlags = HideFlags.HideInHierarchy;
		}
		else
		{
			hideFlags = HideFlags.None;
			transform.hideFlags = HideFlags.None;
		}

	}
}
