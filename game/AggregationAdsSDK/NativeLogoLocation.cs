using UnityEngine;

namespace AggregationAdsSDK
{
	/// <summary>
	/// The corner of a native ad where its logo is placed.
	/// </summary>
	public enum NativeLogoLocation
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
