/*
 * Turns a progress value into a point between start and end along one of four curves.
 * GetEasingFunction returns the curve for an EaseType as an EasingFunction, and easeInOutSine
 * serves any type its switch does not name.
 */
using UnityEngine;

/// <summary>
/// Easing curves: value 0 gives start and 1 gives end.
/// </summary>
public class BBEasing {

	public enum EaseType {
		easeInOutSine,
		easeInBack,
		easeOutBack,
		spring,
	}

	public delegate float EasingFunction( float start, float end, float value );

	public static EasingFunction GetEasingFunction( EaseType easingFunction ) {
		switch ( easingFunction ) {
			case EaseType.easeInBack:	return easeInBack;
			case EaseType.easeOutBack:	return easeOutBack;
			case EaseType.spring:		return spring;
		}
		return easeInOutSine;
	}

	static float easeInOutSine( float start, float end, float value ) {
		return start - ( end - start ) / 2f * ( Mathf.Cos( Mathf.PI * value ) - 1f );
	}

	// The back curves overshoot by s = 1.70158.
	static float easeInBack( float start, float end, float value ) {
		float s = 1.70158f;
		// The curve dips below start before rising: at value 0.5 the factor is 0.25 × (1.35079 −
		// 1.70158) ≈ −0.088, about 9% of the range back past start.
		return start + ( end - start ) * value * value * ( ( s + 1f ) * value - s );
	}

	static float easeOutBack( float start, float end, float value ) {
		float s = 1.70158f;
		value -= 1f;
		return start + ( end - start ) * ( value * value * ( ( s + 1f ) * value + s ) + 1f );
	}

	// Overshoots past end and settles there.
	static float spring( float start, float end, float value ) {
		value = Mathf.Clamp01( value );
		value = ( Mathf.Sin( value * Mathf.PI * ( 0.2f + 2.5f * value * value * value ) ) * Mathf.Pow( 1f - value, 2.2f ) + value ) * ( 1f + ( 1.2f * ( 1f - value ) ) );
		return start + ( end - start ) * value;
	}
}
