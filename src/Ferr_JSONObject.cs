/*
 * Holds one JSON "name": value pair, parsed by splitting on a colon outside strings, brackets and
 * braces, and written back by ToString.
 */
using UnityEngine;
using System;

public class Ferr_JSONObject {
	public string name;
	public Ferr_JSONValue val;

	public Ferr_JSONObject( string aText ) {
		FromString( aText );
	}

	public Ferr_JSONObject( string aName, Ferr_JSONValue aVal ) {
		name = aName;
		val = aVal;
	}

	public void FromString( string aText ) {
		aText = aText.Trim();
		string[] parts = Ferr_JSON._Split( aText, ':', true );
		// Anything other than exactly one outer colon throws.
		if (parts.Length != 2) {
			throw new Exception( "Bad JSON Object: " + aText );
		}
		name = parts[0].Trim().Replace("\"","");
		val = new Ferr_JSONValue();
		val.FromString( parts[1] );
	}
	
	public override string ToString () {
		return '"' + name + "\":" + (val == null ? "null" : val.ToString() );
	}
}
