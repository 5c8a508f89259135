// Stand-in for the Tapjoy ad network's connection events. There is no network here and nothing
// asks to connect, so neither event is ever raised.
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
#pragma warning disable 0067
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
#pragma warning restore 0067
	}
}
