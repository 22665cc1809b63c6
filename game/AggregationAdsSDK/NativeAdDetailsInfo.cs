/*
 * Carries one flag passed to AggregationNativeAd.ReportNativeAdShow, which does not read it.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
	public class NativeAdDetailsInfo
	{
		public NativeAdDetailsInfo ()
		{
		}

		public bool isGame { get; set; }
	}
}
