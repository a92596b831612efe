/*
 * Map-level property type with no fields; instances carry no data.
 */
using UnityEngine;

public class MapInfoProperty 
{
	public MapInfoProperty(){
	}
}
