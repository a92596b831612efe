// Stand-in for the GoogleAnalytics client: hits are printed through Debug.Log, not sent.
using UnityEngine;

namespace GoogleAnalytics
{
	public static class Client
	{
		public static void SendScreenHit(string screenName)
		{
			Debug.Log("GoogleAnalytics: screen " + screenName);
		}
	}
}
