/*
 * Empty MonoBehaviour with no members, so attaching it adds no behavior.
 */
using AggregationAdsSDK;
using UnityEngine;

namespace AggregationAdsSDK
{	
	public class AggregationVideoAdAndroid : MonoBehaviour
	{
	}
}
