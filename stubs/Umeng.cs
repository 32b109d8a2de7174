// Stand-in for the Umeng analytics SDK: it keeps the events it is given, as the SDK queues them to
// send.
using System.Collections.Generic;

namespace Umeng
{
	public static class GA
	{
		public static readonly List<string> events = new List<string>();

		public static void StartLevel(string level)
		{
			events.Add("StartLevel:" + level);
		}

		public static void Event(string eventId, string label)
		{
			events.Add(eventId + ":" + label);
		}
	}
}
