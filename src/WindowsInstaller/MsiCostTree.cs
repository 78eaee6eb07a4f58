/*
 * Scope of a cost query: self only, children, or parents.
 */
namespace WindowsInstaller
{
	internal enum MsiCostTree : int {
        SelfOnly = 0,

        Children = 1,

        Parents = 2,

        Reserved = 3,
	}
}
