using UnityEngine;

public static class Ferr_Color {
	/// <summary>
	/// This turns an 8-character string of hexidecimal into a color.
	/// Don't send anything else good luck.
	/// </summary>
	/// <returns>The hex.</returns>
	/// <param name="aHex">A hex.</param>
	public static Color FromHex( string aHex ) {
		// Any length other than 8 gives red instead of throwing. Channels are two hex digits each
		// in RGBA order, so "FF000080" is red at alpha 128/255.
		if (aHex.Length != 8) {
			return Color.red;
		}
		return new Color( System.Convert.ToInt32( string.Empty + aHex[0] + aHex[1], 16 ) / 255.0f,
		                  System.Convert.ToInt32( string.Empty + aHex[2] + aHex[3], 16 ) / 255.0f,
		                  System.Convert.ToInt32( string.Empty + aHex[4] + aHex[5], 16 ) / 255.0f,
		                  System.Convert.ToInt32( string.Empty + aHex[6] + aHex[7], 16 ) / 255.0f );
	}

	/// <summary>
	/// This will turn a color into a hex string
	/// </summary>
	/// <param name="aColor">A color.</param>
	public static string ToHex( Color aColor ) {
		// The cast truncates, so a channel of 0.999 becomes 254 ("FE"), not "FF".
		return string.Format( "{0:X2}{1:X2}{2:X2}{3:X2}", (int)(aColor.r * 255), (int)(aColor.g * 255), (int)(aColor.b * 255), (int)(aColor.a * 255) );
	}
}
