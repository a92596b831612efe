/*
 * Connection states, where UNDEFINED is 0 and therefore the default value.
 */
using UnityEngine;

public enum UM_ConnectionState 
{ 
	UNDEFINED,
	CONNECTING,
	CONNECTED,
	DISCONNECTED
}
