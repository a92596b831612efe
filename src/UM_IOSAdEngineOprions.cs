/*
 * The two ad engine choices on iOS, numbered 0 and 1.
 */
using UnityEngine;

public enum UM_IOSAdEngineOprions {   
	iAdAppNetwork,
	GoogleMobileAd
}
