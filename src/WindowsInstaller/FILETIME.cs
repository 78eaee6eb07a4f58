/*
 * Sequential two-uint layout matching Win32 FILETIME, a 64-bit timestamp split into a low half
 * followed by a high half.
 */
namespace WindowsInstaller
{
	using System.Runtime.InteropServices;
	
	[StructLayout(LayoutKind.Sequential)]
	internal struct FILETIME {
		
		[MarshalAs(UnmanagedType.U4)]
		public uint LowDateTime;
		
		[MarshalAs(UnmanagedType.U4)]
		public uint HighDateTime;
	}
}
