// Stand-in for the Tapjoy plug-in: a connect is answered on a later frame, failing for an empty id or
// secret and succeeding otherwise; nothing is sent.
using System;
using UnityEngine;

public static class TapjoyPlugin
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	public static void EnableLogging(bool enable) { }

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		var ok = !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(secretKey);
		Engine.Later(() => (ok ? connectCallSucceeded : connectCallFailed)?.Invoke());
	}
}
