/*
 * Holds one JSON value of five kinds, parsing text into it and writing it back out. FromString
 * trims the text and picks the kind from its first and last characters; for objects and arrays it
 * splits the body with Ferr_JSON._Split, giving each member's text to Ferr_JSONObject and parsing
 * each array item as a nested value, so nesting is handled by recursion. The indexer reads and
 * sets object members, the implicit conversions build single values, and ToString rebuilds the
 * text from the same fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class Ferr_JSONValue {
	public Ferr_JSONType type = Ferr_JSONType.Object;
	string stringVal;
	float numberVal;
	bool boolVal;
	List<Ferr_JSONObject> members = new List<Ferr_JSONObject>();
	List<Ferr_JSONValue> items = new List<Ferr_JSONValue>();

	public Ferr_JSONValue() {
	}

	/// <summary>
	/// Reads an {object}, an [array], a "string", true, false or a number; anything else throws.
	/// </summary>
	public void FromString( string aText ) {
		aText = aText.Trim();
		// Both lists are emptied, so parsing into a used value replaces its contents.
		members.Clear();
		items.Clear();
		if (aText.StartsWith("{") && aText.EndsWith("}")) {
			type = Ferr_JSONType.Object;
			foreach (string part in Ferr_JSON._Split( aText.Substring(1, aText.Length - 2), ',', true )) {
				// Blank parts are skipped, so {} and a trailing comma add no member.
				if (part.Trim() != string.Empty) {
					members.Add( new Ferr_JSONObject( part ) );
				}
			}
		} else if (aText.StartsWith("[") && aText.EndsWith("]")) {
			type = Ferr_JSONType.Array;
			foreach (string part in Ferr_JSON._Split( aText.Substring(1, aText.Length - 2), ',', true )) {
				if (part.Trim() != string.Empty) {
					Ferr_JSONValue item = new Ferr_JSONValue();
					item.FromString( part );
					items.Add( item );
				}
			}
		} else if (aText.Length >= 2 && aText.StartsWith("\"") && aText.EndsWith("\"")) {
			type = Ferr_JSONType.String;
			// Only the outer quotes are removed; nothing inside is unescaped.
			stringVal = aText.Substring(1, aText.Length - 2);
		} else if (aText == "true" || aText == "false") {
			type = Ferr_JSONType.Bool;
			boolVal = aText == "true";
		} else {
			type = Ferr_JSONType.Number;
			// Any other text, null or an empty string included, must parse as a float with a dot
			// or float.Parse throws FormatException.
			numberVal = float.Parse( aText, NumberStyles.Float, CultureInfo.InvariantCulture );
		}
	}

	/// <summary>
	/// The member of that name, or null. Setting one makes this value an object.
	/// </summary>
	public Ferr_JSONValue this[string aName] {
		get {
			// With duplicate names the first member wins.
			Ferr_JSONObject member = members.Find( m => m.name == aName );
			return member == null ? null : member.val;
		}
		set {
			if (type != Ferr_JSONType.Object) {
				type = Ferr_JSONType.Object;
				members.Clear();
			}
			Ferr_JSONObject member = members.Find( m => m.name == aName );
			if (member == null) {
				members.Add( new Ferr_JSONObject( aName, value ) );
			} else {
				member.val = value;
			}
		}
	}

	public static implicit operator Ferr_JSONValue( float aVal ) {
		Ferr_JSONValue result = new Ferr_JSONValue();
		result.type = Ferr_JSONType.Number;
		result.numberVal = aVal;
		return result;
	}
	public static implicit operator Ferr_JSONValue( string aVal ) {
		Ferr_JSONValue result = new Ferr_JSONValue();
		result.type = Ferr_JSONType.String;
		result.stringVal = aVal;
		return result;
	}
	public static implicit operator Ferr_JSONValue( bool aVal ) {
		Ferr_JSONValue result = new Ferr_JSONValue();
		result.type = Ferr_JSONType.Bool;
		result.boolVal = aVal;
		return result;
	}

	public override string ToString () {
		switch (type) {
		case Ferr_JSONType.String: return '"' + stringVal + '"';
		case Ferr_JSONType.Number: return numberVal.ToString( CultureInfo.InvariantCulture );
		case Ferr_JSONType.Bool:   return boolVal ? "true" : "false";
		case Ferr_JSONType.Array:  return "[" + string.Join( ",", items ) + "]";
		default:                   return "{" + string.Join( ",", members ) + "}";
		}
	}
}
