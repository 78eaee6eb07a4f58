using System;

namespace RustemSoft.Skater
{
	/// <summary>
	/// Skater.NET Dotfuscator
	/// Marks target assembly as obfuscated one
	/// </summary>
	[ AttributeUsage( AttributeTargets.Assembly | AttributeTargets.Class ) ]
	public class Skater_NET_Obfuscator : Attribute
	{
		/// <summary>
		/// Obfuscator version
		/// </summary>
		public string version;
	}
}
