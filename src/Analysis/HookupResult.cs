/*
 * Outcome codes for a hookup: success, duplicate, loop or error.
 */
namespace BLASTPlanSystem.Analysis
{
	public enum HookupResult
	{
		OK,
		Duplicate,
		Loop,
		Error
	}
}
