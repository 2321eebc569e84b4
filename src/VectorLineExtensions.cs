/*
 * Coroutine extensions that change a Vectrosity line's colour over time; they only run when passed
 * to StartCoroutine.
 */
using Easing;
using UnityEngine;
using Vectrosity;
using System.Collections;

public static class VectorLineExtensions 
{
	/// <summary>
	/// Each flash lasts 0.4 s, so 3 flashes take 1.2 s, and the line always ends on startColor,
	/// even when flashes is zero or less.
	/// </summary>
	public static IEnumerator FlashLine(this VectorLine vectorLine, Color startColor, Color endColor, int flashes)
    {
		for (var i = 0; i < flashes; ++i) 
		{
			vectorLine.SetColor( startColor );
			yield return new WaitForSeconds( 0.2f );
			
			vectorLine.SetColor( endColor );
			yield return new WaitForSeconds( 0.2f );
		}
		
		vectorLine.SetColor( startColor );
    }
	
	public static IEnumerator animateColor( this VectorLine vectorLine, Color startColor, Color endColor, float duration )
    {
		var startTime = Time.time;
		var endTime = startTime + duration;
		while( Time.time <= endTime )
		{
			var easePosition = Mathf.Clamp01( ( Time.time - startTime ) / duration );
			var c = Color.Lerp( startColor, endColor, Easing.Linear.easeIn( easePosition ) );
			
			vectorLine.SetColor( c );
			yield return null;
		}
		// The loop's last frame can stop short of full progress, so this sets the exact end
		// colour.
		vectorLine.SetColor( endColor );
	}
	
}
