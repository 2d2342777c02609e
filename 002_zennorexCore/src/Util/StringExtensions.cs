/*
 * Adds string checks used for input validation: an IBAN mod-97 checksum, regex tests for digits,
 * phone numbers, names and e-mail addresses, and an edit distance between two strings. Each regex
 * check accepts an empty string because every pattern repeats with *.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace zennorex.Core.Util
{
	public static class StringExtensions
	{
		private const string REGEX_NUMBERS = "^[0-9]*$";
		private const string REGEX_PHONE = @"^[+0(][)0-9\s]*$";
		private const string REGEX_NAME = @"^[^0-9°!""§$%&/()=?²³{\[\]}\\+*~#_;:><|@€]*$";
		private const string REGEX_EMAIL = @"^[a-zA-Z0-9!#$%&'*+\-/=?^_`{}|~.]*@[a-zA-Z0-9-.]*$";

		public static bool IbanChecksumCheck( this string iban )
		{
			// The length is checked before spaces and dashes are stripped, so those characters
			// count toward it.
			if( iban.Length < 5 )
			{
				return false;
			}
			// Removing white space and converting to upper case
			var realIban = iban.ToUpper().Replace( " ", "" ).Replace( "-", "" );
			// moving the 4 chars at the end to the front
			var rearrangedIban = realIban.Substring( 4 ) + realIban.Substring( 0, 4 );
			// The rearranged text has the first four characters moved to the end. Letters then
			// become two-digit numbers: 'A' is 65, and subtracting 55 gives 10, up to 'Z' as 35.
			var numericIban = new StringBuilder();
			foreach( var character in rearrangedIban )
			{
				if( char.IsLetter( character ) )
				{
					numericIban.Append( ( character - 55 ).ToString() );
				}
				else
				{
					numericIban.Append( character.ToString() );
				}
			}
			// The remainder is built digit by digit, so any length fits; characters other than
			// letters and digits make the IBAN invalid.
			var ibanNumber = 0;
			foreach( var digit in numericIban.ToString() )
			{
				if( digit < '0' || digit > '9' )
				{
					return false;
				}
				// Keeping only the remainder after each digit gives the same result as taking the
				// whole number mod 97; for the digits 1, 2, 3 it goes 1, 12, 26.
				ibanNumber = ( ibanNumber * 10 + ( digit - '0' ) ) % 97;
			}
			return ( ibanNumber % 97 ) == 1;
		}

		public static bool IsNumeric( this string str )
		{
			return Regex.IsMatch( str, REGEX_NUMBERS );
		}

		public static bool IsPhoneNumber( this string str )
		{
			return Regex.IsMatch( str, REGEX_PHONE );
		}

		public static int CalcLocationFor( this string str, string substring )
		{
			return str.IndexOf( substring );
		}

		public static bool IsNullEmptyOrWhiteSpace( this string str )
		{
			return string.IsNullOrEmpty( str ) || string.IsNullOrWhiteSpace( str );
		}

		public static char Last( this string str )
		{
			// An empty string has no last character, so this throws.
			return str[ str.Length - 1 ];
		}

		public static int LevenshteinDistance( this string s, string t )
		{
			// Returns the other side's length when one side is null or empty.
			if( s == t )
				return 0;
			if( string.IsNullOrEmpty( s ) )
				return t == null ? 0 : t.Length;
			if( string.IsNullOrEmpty( t ) )
				return s.Length;
			if( s.Length == 0 )
				return t.Length;

			if( t.Length == 0 )
				return s.Length;

			// Only two rows of the edit-distance table are kept. v1[j+1] takes the cheapest of an
			// insertion, a deletion or a substitution, so "kitten" to "sitting" gives 3.
			var v0 = new int[ t.Length + 1 ];
			var v1 = new int[ t.Length + 1 ];
			for( var i = 0; i < v0.Length; i++ )
				v0[ i ] = i;
			for( var i = 0; i < s.Length; i++ )
			{
				v1[ 0 ] = i + 1;
				for( var j = 0; j < t.Length; j++ )
				{
					var cost = s[ i ] == t[ j ] ? 0 : 1;
					v1[ j + 1 ] = Math.Min( Math.Min( v1[ j ] + 1, v0[ j + 1 ] + 1 ), v0[ j ] + cost );
				}
				for( var j = 0; j < v0.Length; j++ )
					v0[ j ] = v1[ j ];
			}

			return v1[ t.Length ];
		}

		public static int CharacterDifference( this string self, string to )
		{
			return LevenshteinDistance( self, to );
		}

		public static bool IsValidName( this string str )
		{
			return Regex.IsMatch( str, REGEX_NAME );
		}

		public static bool IsEmail( this string str )
		{
			return Regex.IsMatch( str, REGEX_EMAIL );
		}
	}
}
