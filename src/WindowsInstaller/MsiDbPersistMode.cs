namespace WindowsInstaller
{
	/// <summary>
	/// The predefined persist modes that MsiOpenDatabase takes in place of an output path.
	/// </summary>
	internal enum MsiDbPersistMode : int {
		
		Transact = 1,
	}
}
