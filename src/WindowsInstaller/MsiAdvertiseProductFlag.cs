/*
 * Holds the two advertise flags as one-character strings built from code points zero and one.
 */
namespace WindowsInstaller
{
	internal sealed class MsiAdvertiseProductFlag {
		public static readonly string MachineAssign = ((char)(0)).ToString();
		public static readonly string UserAssign = ((char)(1)).ToString();
		
		private MsiAdvertiseProductFlag() {
		}
	}
}
