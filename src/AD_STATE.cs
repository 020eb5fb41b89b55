/*
 * Enumerates initialization and caching outcomes, plus CACHING as an in-progress state.
 */
using System;

[Serializable]
public enum AD_STATE
{
	NOT_INITIALIZED,
	ERROR_INITIALIZE,
	SUCCESS_INITIALIZE,
	SUCCESS_CACHED,
	ERROR_CACHED,
	CACHING
}
