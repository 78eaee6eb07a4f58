/*
 * Selects which column information is requested: names (0) or types (1).
 */
namespace WindowsInstaller
{
	internal enum MsiColInfoType {
		
		Names = 0,
		
		Types = 1,
	}
}
