namespace WindowsInstaller
{
	/// <summary>
	/// Data types of a summary information property (the VT_ values).
	/// </summary>
	internal enum VariantType : uint {
		
		I2 = 2,
		
		LPStr = 30,
	}
}
