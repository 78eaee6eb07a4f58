/*
 * Four outcomes of evaluating a condition: false, true, none, or error.
 */
namespace WindowsInstaller
{
	internal enum MsiCondition : int {
		False = 0,
		
		True = 1,
		
		None = 2,
		
		Error = 3,
	}
}
