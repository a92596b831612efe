/*
 * Windows Phone 8 ad engine choice, with a single member at 0.
 */
using UnityEngine;

public enum UM_WP8AdEngineOprions {
	GoogleMobileAd
}
