/*
 * Reports whether the process is running on Windows.
 */
namespace BotwSaveManager
{
	public static class Meta
	{
		public static bool IsWindows => OperatingSystem.IsWindows();
	}
}
