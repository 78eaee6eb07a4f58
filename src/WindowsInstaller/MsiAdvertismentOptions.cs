/*
 * Unsigned advertisement options: None is zero, and Instance sets bit one.
 */
namespace WindowsInstaller
{
	internal enum MsiAdvertismentOptions : uint {
		
		None = 0,
		
		Instance = 1,
	}
}
