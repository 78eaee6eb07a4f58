namespace WindowsInstaller
{
	internal enum MsiAssemblyInfo : uint {
		
		NetAssembly = 0,
		
		Win32Assembly = 1,
	}
}
