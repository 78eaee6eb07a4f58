/*
 * Custom action type bits: the low three bits choose the kind of code, bits 0x30 the source, and
 * higher bits the execution options.
 */
namespace WindowsInstaller
{
	internal enum MsiCustomActionType : int {
		
		Dll = 0x1,
		
		Exe = 0x2,
		
		TextData = 0x3,
		
		JScript = 0x4 | 0x1,
		
		VBScript = 0x4 | 0x2,
		
		Install = 0x4 | 0x3,
		
		BinaryData =  0x0,
		
		SourceFile = 0x10,
		
		Directory = 0x20,
		
		Property = 0x10 | 0x20,
		
		Continue = 0x40,
		
		Async = 0x80,
		
		FirstSequence = 0x100,
		
		OncePerProcess = 0x200,
		
		ClientRepeat = 0x100 | 0x200,
		
		InScript = 0x400,
		
		/// <summary>
		/// Rollback reuses 0x100 from FirstSequence and Commit reuses 0x200 from OncePerProcess, so
		/// the value alone cannot tell them apart.
		/// </summary>
		Rollback = 0x100,
		
		Commit = 0x200,
		
		NoImpersonate = 0x800,
		
		TSAware = 0x4000,
		
		Type64BitScript = 0x1000,
		
		HideTarget = 0x2000,
	}
}
