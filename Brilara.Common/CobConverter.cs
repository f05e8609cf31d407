using System;

namespace Brilara.Common
{
	/// <summary>
	/// This static class converts one type of data in another. If the conversion
	/// fails, the given default value is returned.
	/// This class formats the data directly in a .NET type, and not a string type, that's why
	/// there are special methods for such conversion.
	/// </summary>
	public static class CobConverter
	{
						#region Utility methods for converting
		/// <summary>
		/// Converts a string into an integer value. This method never returns errors,
		/// because if a problem ocurrs, the method just returns the default value.
		/// </summary>
		/// <param name="value">Value to convert from</param>
		/// <param name="def">Default value in case of errors</param>
		/// <returns>Returns the value converted or the default if an error ocurrs</returns>
		public static int ToInt32 (string value, int def)
		{
			// Any failure, including overflow ("2147483648" is one past int.MaxValue), gives def
			// instead of an exception. Parsing uses the current culture.
			try {
				return Convert.ToInt32 (value);
			}
			catch {
				return def;
			}
		} /// ToInt32
		
		/// <summary>
		/// Converts a string into an long value. This method never returns errors,
		/// because if a problem ocurrs, the method just returns the default value.
		/// </summary>
		/// <param name="value">Value to convert from</param>
		/// <param name="def">Default value in case of errors</param>
		/// <returns>Returns the value converted or the default if an error ocurrs</returns>
		public static long ToInt64 (string value, long def)
		{
			// Same rules as ToInt32, over the range of long.
			try {
				return Convert.ToInt64 (value);
			}
			catch {
				return def;
			}
		} /// ToInt64

		/// <summary>
		/// Converts a string into an boolean value. This method never returns errors,
		/// because if a problem ocurrs, the method just returns the default value.
		/// </summary>
		/// <param name="value">Value to convert from</param>
		/// <param name="def">Default value in case of errors</param>
		/// <returns>Returns the value converted or the default if an error ocurrs</returns>
		public static bool ToBoolean (string value, bool def)
		{
			// Only "true" or "false" parse, in any letter case and with surrounding blanks
			// allowed; "1" or "yes" gives def.
			try {
				return Convert.ToBoolean (value);
			}
			catch {
				return def;
			}
		} /// ToBoolean
		
		/// <summary>
		/// Converts a string into a DateTime object via the binary ticks format.
		/// If a problem ocurrs, the method just returns the default value.
		/// </summary>
		/// <param name="value">Value to convert from</param>
		/// <param name="def">Default value in case of errors</param>
		/// <returns>Returns the value converted or the default if an error ocurrs</returns>
		public static DateTime StringToDateTime (string value, DateTime def)
		{
			try {
				// The text must hold the signed 64-bit number written by DateTimeToString; a
				// number FromBinary rejects throws ArgumentException and gives def.
				long ticks = Convert.ToInt64 (value);
				return DateTime.FromBinary (ticks);
			}
			catch {
				return def;
			}
		} /// StringToDateTime
		
		/// <summary>
		/// Converts a DateTime value into a string via the ticks format. This way
		/// we can save the time precisely. The ticks format doesn't change if the
		/// culture is changed, so we can rest assured that it's gonna be the same
		/// regardless of which culture we use.
		/// </summary>
		/// <param name="value">Value to convert from</param>
		/// <returns>Returns the value converted</returns>
		public static string DateTimeToString (DateTime value)
		{
			// ToBinary keeps the Kind in the top two bits. A Local value is stored as its UTC
			// instant and comes back in the local time of the machine reading it.
			return value.ToBinary().ToString();
		}
						#endregion
	} /// CobConverter
} /// Brilara.Common
