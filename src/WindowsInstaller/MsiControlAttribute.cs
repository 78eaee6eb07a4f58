/*
 * Windows Installer control attribute flags, combined with bitwise OR. Bits in the low byte apply
 * to every control type, while bits from 0x10000 upward are type-specific.
 */
namespace WindowsInstaller
{
	using System;
	
	/// <summary>
	/// Bits are reused across control types, e.g. MultiLine and Progress95 are both 0x10000; the
	/// control type decides the meaning.
	/// </summary>
	[Flags()]
	internal enum MsiControlAttribute : int {
		Visible = 1,
		
		Enabled = 0x2,
		
		Sunken = 0x4,
		
		Indirect = 0x8,
		
		Integer = 0x10,
		
		RTLRO = 0x20,
		
		RightAligned = 0x40,
		
		LeftScroll = 0x80,
		
		/// <summary>
		/// BiDi sets all three layout bits: 0x20 | 0x40 | 0x80 = 0xE0.
		/// </summary>
		BiDi = (RTLRO | (RightAligned | LeftScroll)),
		
		Transparent = 0x10000,
		
		NoPrefix = 0x20000,
		
		NoWrap = 0x40000,
		
		FormatSize = 0x80000,
		
		UsersLanguage = 0x100000,
		
		MultiLine = 0x10000,
		
		PasswordInput = 0x200000,
		
		Progress95 = 0x10000,
		
		RemovableVolume = 0x10000,
		
		FixedVolume = 0x20000,
		
		RemoteVolume = 0x40000,
		
		CDRomVolume = 0x80000,
		
		RAMDiskVolume = 0x100000,
		
		FloppyVolume = 0x200000,
		
		ShowRollbackCost = 0x400000,
		
		Sorted = 0x10000,
		
		ComboList = 0x20000,
		
		ImageHandle = 0x10000,
		
		PushLike = 0x20000,
		
		Bitmap = 0x40000,
		
		Icon = 0x80000,
		
		FixedSize = 0x100000,
		
		IconSize16 = 0x200000,
		
		IconSize32 = 0x400000,
		
		/// <summary>
		/// IconSize48 sets both size bits: 0x200000 | 0x400000 = 0x600000, so a test for IconSize16
		/// alone also matches a 48 value.
		/// </summary>
		IconSize48 = (IconSize16 | IconSize32),
		
		HasBorder = 0x1000000,
	}
}
