namespace WindowsInstaller
{
	/// <summary>
	/// Property identifiers of the _SummaryInformation stream.
	/// </summary>
	internal enum SummaryInformationStreamProperty : uint {
		
		Codepage = 1,
		
		Title = 2,
		
		Subject = 3,
		
		Author = 4,
		
		Comments = 6,
		
		Template = 7,
		
		LastSavedBy = 8,
		
		RevisionNumber = 9,
		
		CreatingApplication = 18,
	}
}
