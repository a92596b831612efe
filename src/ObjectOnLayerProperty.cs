/*
 * Property type for layer objects; it has no fields and carries no data.
 */
using UnityEngine;

public class ObjectOnLayerProperty 
{
    public ObjectOnLayerProperty()
	{
	}
}
