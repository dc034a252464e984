/*
 * Initializes the Grow highway and insights services, then starts Grow sync with session and
 * highway sync enabled.
 */
using UnityEngine;
using Grow.Highway;
using Grow.Insights;
using Grow.Sync;

public class GrowInitalizer : MonoBehaviour  {


	
	
	void Start()
	{
		GrowHighway.Initialize();
		GrowInsights.Initialize();
		
		bool enableSessionSync = true;
		bool enableHighwaySync = true;
		
		GrowSync.Initialize(enableSessionSync, enableHighwaySync);
	}
}
