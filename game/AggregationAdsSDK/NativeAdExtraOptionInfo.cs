/*
 * Holds a logo placement for AggregationNativeAd.SetOptionInfo, which does not read it.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
	public class NativeAdExtraOptionInfo
	{
		public NativeAdExtraOptionInfo ()
		{
		}

		public NativeLogoLocation logoLocation { get; set; }
	}
}
