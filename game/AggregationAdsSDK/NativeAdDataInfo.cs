/*
 * Plain data holder for one native ad's fields, all exposed as settable properties.
 * AggregationNativeAd.GetNativeAdData fills one with fixed sample values.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
	public class NativeAdDataInfo
	{
		public NativeAdDataInfo ()
		{
		}

		public string blockid { get; set; }
		
		public string adName { get; set; }
		
		public string title { get; set; }
		
		public string iconLocalURL { get; set; }
		
		public string[] mainfigureLocalImgUrls { get; set; }
		
		public string descriptionText { get; set; }
		
		public int rating { get; set; }
		
		public string actionLanguageText { get; set; }
	}
}
