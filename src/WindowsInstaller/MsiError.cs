namespace WindowsInstaller
{
	/// <summary>
	/// Windows Installer return codes; the numbers are the Win32 error codes.
	/// </summary>
	internal enum MsiError : uint {
		
		Success = 0,
		
		InvalidHandle = 6,
		
		InvalidParameter = 87,
		
		OpenFailed = 110,
		
		UnknownProperty = 1608,
		
		InvalidHandleState = 1609,
		
		InstallPackageInvalid = 1620,
		
		FunctionFailed = 1627,
		
		DatatypeMismatch = 1629,
		
		UnsupportedType = 1630,
		
		CreateFailed = 1631,
	}
}
