// Stands in for Unity Ads (UnityEngine.Advertisements), the rewarded video the extra life asks for:
// no ad is shown, and Show reports it watched to the caller's result callback at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static void Show(string zoneId, ShowOptions options)
		{
			options.resultCallback(ShowResult.Finished);
		}
	}
}
