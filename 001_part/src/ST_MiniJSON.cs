/*
 * Parses JSON text by recursive descent. Deserialize starts a shared index at 0, and every parser
 * takes it by ref and moves it past what it consumed. ParseValue skips whitespace and picks a
 * parser from the next character: an object, an array, a string, a number, or one of the words
 * true, false or null. Peek returns '\0' past the end, so reading off the end never throws
 * IndexOutOfRange. Next and Expect skip whitespace and then consume one punctuation character.
 * Malformed input throws FormatException inside the parsers, and Deserialize turns it into null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ST.MiniJSON
{
	/// <summary>
	/// JSON を Dictionary&lt;string,object&gt;, List&lt;object&gt;, long, double, string, bool, null に変換する
	/// </summary>
	public static class Json
	{
		/// <summary>
		/// 変換する(不正な JSON は null)
		/// </summary>
		public static object Deserialize( string iJSON )
		{
			if( iJSON == null )
				return null;

			int i = 0;
			try
			{
				object lValue = ParseValue( iJSON, ref i );
				SkipSpace( iJSON, ref i );
				// A complete value followed by anything but whitespace is rejected. For "[1] x",
				// parsing stops at 'x', so i is 4 while Length is 5, and null is returned.
				return ( i == iJSON.Length ) ? lValue : null;
			}
			catch( System.FormatException )
			{
				// Only FormatException is turned into null here, so a caller can't tell bad input
				// from the valid document "null".
				return null;
			}
		}

		private static object ParseValue( string s, ref int i )
		{
			SkipSpace( s, ref i );
			// On empty or all-space input Peek gives '\0'. That matches no branch and fails every
			// Word test, so it ends at the throw below.
			char c = Peek( s, i );

			if( c == '{' )	return ParseObject( s, ref i );
			if( c == '[' )	return ParseArray( s, ref i );
			if( c == '"' )	return ParseString( s, ref i );
			if( c == '-' || ( c >= '0' && c <= '9' ) )	return ParseNumber( s, ref i );
			if( Word( s, ref i, "true" ) )	return true;
			if( Word( s, ref i, "false" ) )	return false;
			if( Word( s, ref i, "null" ) )	return null;

			throw new System.FormatException( "JSON: unexpected character at " + i );
		}

		private static Dictionary<string, object> ParseObject( string s, ref int i )
		{
			Dictionary<string, object> lMap = new Dictionary<string, object>();
			// i is on the '{'. Next then consumes a '}' straight away, so "{}" gives an empty map.
			i++;
			if( Next( s, ref i, '}' ) )
				return lMap;

			do
			{
				SkipSpace( s, ref i );
				if( Peek( s, i ) != '"' )
					throw new System.FormatException( "JSON: key expected at " + i );

				string lKey = ParseString( s, ref i );
				Expect( s, ref i, ':' );
				// If a key appears twice, the later value overwrites the earlier one.
				lMap[ lKey ] = ParseValue( s, ref i );
			}
			while( Next( s, ref i, ',' ) );

			Expect( s, ref i, '}' );
			return lMap;
		}

		private static List<object> ParseArray( string s, ref int i )
		{
			List<object> lList = new List<object>();
			i++;
			if( Next( s, ref i, ']' ) )
				return lList;

			do
			{
				// In "[1,]" the value after the comma starts with ']', which ParseValue can't
				// start with, so it throws.
				lList.Add( ParseValue( s, ref i ) );
			}
			while( Next( s, ref i, ',' ) );

			Expect( s, ref i, ']' );
			return lList;
		}

		private static string ParseString( string s, ref int i )
		{
			StringBuilder lBuilder = new StringBuilder();
			i++;
			while( true )
			{
				// Peek returns '\0' at the end and i still moves past Length. The test below uses
				// i > s.Length to tell running off the end from a real NUL character inside the
				// string. For the 3-character input "ab with a leading quote, reading index 3
				// leaves i at 4, so it throws.
				char c = Peek( s, i++ );
				if( c == '"' )
					return lBuilder.ToString();
				if( c == '\0' && i > s.Length )
					throw new System.FormatException( "JSON: unterminated string" );
				if( c != '\\' )
				{
					lBuilder.Append( c );
					continue;
				}

				// Escapes such as \" \\ and \/ go to the default case and append the escaped
				// character itself.
				c = Peek( s, i++ );
				switch( c )
				{
				case 'b':	lBuilder.Append( '\b' );	break;
				case 'f':	lBuilder.Append( '\f' );	break;
				case 'n':	lBuilder.Append( '\n' );	break;
				case 'r':	lBuilder.Append( '\r' );	break;
				case 't':	lBuilder.Append( '\t' );	break;
				case 'u':
					int lCode;
					if( i + 4 > s.Length || !int.TryParse( s.Substring( i, 4 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out lCode ) )
						throw new System.FormatException( "JSON: bad \\u escape at " + i );
					lBuilder.Append( (char)lCode );
					i += 4;
					break;
				default:	lBuilder.Append( c );	break;
				}
			}
		}

		private static object ParseNumber( string s, ref int i )
		{
			int lStart = i;
			bool lIsFloat = false;
			// Collects any run of digits, signs, dots and exponent letters without checking their
			// order. TryParse below decides whether the run is valid, so "1-2" throws.
			while( i < s.Length && "0123456789+-.eE".IndexOf( s[ i ] ) >= 0 )
			{
				lIsFloat |= ( s[ i ] == '.' || s[ i ] == 'e' || s[ i ] == 'E' );
				i++;
			}

			string lText = s.Substring( lStart, i - lStart );
			long lLong;
			double lDouble;
			// A run with no '.', 'e' or 'E' must fit in a long: "-7" gives -7L. An integer past
			// the long range is not tried as a double, so it throws.
			if( !lIsFloat && long.TryParse( lText, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out lLong ) )
				return lLong;
			// "1.5e3" has an exponent, so it takes this branch and gives the double 1500.0.
			if( lIsFloat && double.TryParse( lText, NumberStyles.Float, CultureInfo.InvariantCulture, out lDouble ) )
				return lDouble;

			throw new System.FormatException( "JSON: bad number " + lText );
		}

		private static char Peek( string s, int i )
		{
			return ( i < s.Length ) ? s[ i ] : '\0';
		}

		private static void SkipSpace( string s, ref int i )
		{
			while( i < s.Length && char.IsWhiteSpace( s[ i ] ) )
				i++;
		}

		private static bool Next( string s, ref int i, char c )
		{
			SkipSpace( s, ref i );
			// On a mismatch the index stays after the skipped whitespace and nothing else is
			// consumed, so the caller can try a different character.
			if( Peek( s, i ) != c )
				return false;

			i++;
			return true;
		}

		private static void Expect( string s, ref int i, char c )
		{
			if( !Next( s, ref i, c ) )
				throw new System.FormatException( "JSON: '" + c + "' expected at " + i );
		}

		private static bool Word( string s, ref int i, string w )
		{
			// The character after the word is not checked here. In "[truex]", the following Next
			// or Expect is what rejects the 'x'.
			if( i + w.Length > s.Length || string.CompareOrdinal( s, i, w, 0, w.Length ) != 0 )
				return false;

			i += w.Length;
			return true;
		}
	}
}
