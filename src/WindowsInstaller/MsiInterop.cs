/*
 * Declares P/Invoke signatures for the msi.dll calls used to open an installer database, run a SQL
 * view with a parameter record, commit, and write summary information. Each function returns an
 * MsiError code except MsiCreateRecord, which returns its handle directly. The other handles come
 * back through out IntPtr parameters, and each has to be released with MsiCloseHandle.
 */
namespace WindowsInstaller
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Entry points of msi.dll. Handles are passed as IntPtr; strings go to the Unicode entry
	/// points.
	/// </summary>
	internal sealed class MsiInterop {
		
		private const string MSI = "msi.dll";
		
		/// <summary>
		/// Private, so the class cannot be instantiated; it only holds static externs.
		/// </summary>
		private MsiInterop() {
		}
		
		[DllImport(MSI, EntryPoint = "MsiOpenDatabaseW", CharSet = CharSet.Unicode)]
		public static extern MsiError MsiOpenDatabase(string szDatabasePath, MsiDbPersistMode szPersist, out IntPtr phDatabase);
		
		[DllImport(MSI, EntryPoint = "MsiDatabaseOpenViewW", CharSet = CharSet.Unicode)]
		public static extern MsiError MsiDatabaseOpenView(IntPtr hDatabase, string szQuery, out IntPtr phView);
		
		[DllImport(MSI, EntryPoint = "MsiViewExecute")]
		public static extern MsiError MsiViewExecute(IntPtr hView, IntPtr hRecord);
		
		/// <summary>
		/// Returns the record handle itself, or IntPtr.Zero on failure, instead of an error code.
		/// </summary>
		[DllImport(MSI, EntryPoint = "MsiCreateRecord")]
		public static extern IntPtr MsiCreateRecord(uint cParams);
		
		[DllImport(MSI, EntryPoint = "MsiRecordSetStringW", CharSet = CharSet.Unicode)]
		public static extern MsiError MsiRecordSetString(IntPtr hRecord, uint iField, string szValue);
		
		[DllImport(MSI, EntryPoint = "MsiCloseHandle")]
		public static extern MsiError MsiCloseHandle(IntPtr hAny);
		
		/// <summary>
		/// Changes made through a database opened in Transact mode are written to disk only when
		/// this call succeeds.
		/// </summary>
		[DllImport(MSI, EntryPoint = "MsiDatabaseCommit")]
		public static extern MsiError MsiDatabaseCommit(IntPtr hDatabase);
		
		[DllImport(MSI, EntryPoint = "MsiGetSummaryInformationW", CharSet = CharSet.Unicode)]
		public static extern MsiError MsiGetSummaryInformation(IntPtr hDatabase, string szDatabasePath, uint uiUpdateCount, out IntPtr phSummaryInfo);
		
		/// <summary>
		/// pftValue is passed by ref even when unused, so callers must always supply a FILETIME.
		/// uiDataType decides which of iValue, pftValue or szValue is read.
		/// </summary>
		[DllImport(MSI, EntryPoint = "MsiSummaryInfoSetPropertyW", CharSet = CharSet.Unicode)]
		public static extern MsiError MsiSummaryInfoSetProperty(IntPtr hSummaryInfo, uint uiProperty, VariantType uiDataType, int iValue, ref FILETIME pftValue, string szValue);
		
		/// <summary>
		/// Writes the pending summary information changes into the database's stream.
		/// </summary>
		[DllImport(MSI, EntryPoint = "MsiSummaryInfoPersist")]
		public static extern MsiError MsiSummaryInfoPersist(IntPtr hSummaryInfo);
	}
}
