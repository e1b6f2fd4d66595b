using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public static class Ferr_JSON {
	public static bool failed;
	public static Exception error = null;
	/// <summary>
	/// This will parse a string into a JSON object
	/// </summary>
	/// <param name="aText">A text.</param>
	public static Ferr_JSONValue Parse( string aText ) {
		// Never throws. On failure it returns the partly filled value, so check failed or error
		// rather than null.
		Ferr_JSONValue data = null;
		// These are static and reset on every call, so they describe only the latest Parse.
		failed = false;
		error = null;
		try{
			data = new Ferr_JSONValue();
			data.FromString( aText );
		} catch ( Exception e ) {
			error = e;
			failed = true;
		}
		return data;
	}

	/// <summary>
	/// This will take a general object and return a JSON tree of
	/// all it's first-level members. Members that are not numbers,
	/// strings or bools are stored as their string form, and null members are left out.
	/// </summary>
	/// <returns>The JSON value.</returns>
	/// <param name="obj">Object.</param>
	public static Ferr_JSONValue MakeShallow( object obj ) {
		Type type = obj.GetType();
		// Only public instance fields are read. Properties and non-public fields are skipped.
		FieldInfo[] members = type.GetFields( BindingFlags.Instance | BindingFlags.Public );
		Ferr_JSONValue data = new Ferr_JSONValue();

		for ( int i = 0; i < members.Length; i ++ ) {
			object val = members[i].GetValue( obj );
			// Every numeric type becomes a float, so large long or double values lose precision.
			// For example, 16777217 is stored as 16777216.
			if ( val is float || val is int || val is double || val is long ) {
				data[ members[i].Name ] = Convert.ToSingle( val );
			} else if ( val is string ) {
				data[ members[i].Name ] = (string)val;
			} else if ( val is bool ) {
				data[ members[i].Name ] = (bool)val;
			} else if ( val != null ) {
				// Anything else, such as enums or nested objects, is stored as its ToString text.
				data[ members[i].Name ] = val.ToString();
			}
		}
		return data;
	}

	/// <summary>
	/// This is a split function with an awareness for JSON
	/// not splitting in the middle of protected areas like
	/// "strings", [arrays], and {objects}
	/// </summary>
	/// <param name="aText">A text.</param>
	/// <param name="aDelimeter">A delimiter.</param>
	/// <param name="aOuterOnly">If set to <c>true</c>, it will only consider
	/// outer objects [that are not in a string, bracket, or brace ex: "" {} [] ]</param>
	public static string[] _Split( string aText, char aDelimeter, bool aOuterOnly = false ) {
		List<string> res = new List<string>();
		string current = string.Empty;
		bool inString = false;
		int nesting = 0;
		for (int i = 0; i < aText.Length; i ++) {
			if ( aText[i] == '\"' ) {
				inString = !inString;
			}
			if (aText[i] == '{' || aText[i]  == '[') { nesting++; }
			if (aText[i] == '}' || aText[i]  == ']') { nesting--; }
			// With aOuterOnly false, nesting is ignored and only string state protects the
			// delimiter. The delimiter itself is dropped from the pieces.
			if ((!aOuterOnly || nesting <= 0) && !inString && aText[i] == aDelimeter) {
				res.Add( current );
				current = string.Empty;
				continue;
			}
			current += aText[i];
		}
		// Only a trailing empty piece is dropped. "a,b," gives two pieces, while "a,,b" gives
		// three with an empty middle one.
		if ( current != string.Empty ) {
			res.Add( current );
		}
		return res.ToArray();
	}
}
