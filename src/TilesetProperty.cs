/*
 * Property type for tilesets; it has no fields and carries no data.
 */
using UnityEngine;

public class TilesetProperty
{
	public TilesetProperty(){
	}
}
