// Stand-in for the analytics service (outside code): logs the screen name and sends nothing.
using UnityEngine;

public static class GoogelAnalyticsFireBase
{
	public static void FireCustomSreenEvent(string screenName)
	{
		Debug.Log("Analytics: screen " + screenName);
	}
}
