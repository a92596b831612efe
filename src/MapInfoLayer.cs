/*
 * Describes one map layer: a tile data array, size, offset, opacity, visibility, colour, draw
 * order, placed objects and id/size properties, all as plain get/set properties. A new layer has
 * null Data, name ROAD_FORREST, type TILELAYER, zero opacity and sizes, an empty colour and object
 * list, draw order TOPDOWN and is not visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapInfoLayer 
{
	private int[] data;
	private int height;
	private LayerName name;
	private float opacity;
	private TypeInfoLayer typeInfoLayer;
	private bool visible;
	private int width;
	private int x;
	private int y;
	private string color;
	private Draworder drawor;
    private List<ObjectOnLayer> objects;
	private MapInfoLayerProperty properties;

	public MapInfoLayer()
	{
		// Data stays null until assigned, so code reading Data must handle layers that never
		// received tile data.
		this.data = null;
		this.height = 0;
		this.name = LayerName.ROAD_FORREST;
		this.opacity = 0;
		this.typeInfoLayer = TypeInfoLayer.TILELAYER;
		this.visible = false;
		this.width = 0;
		this.x = 0;
		this.y = 0;
		this.color = string.Empty;
		this.drawor = Draworder.TOPDOWN;
        // Objects starts as an empty list, so it can be iterated without a null check unless a
        // setter replaces it.
        this.objects = new List<ObjectOnLayer>();
		this.properties = new MapInfoLayerProperty();
	}
	
	public MapInfoLayerProperty Properties
	{
		get{return properties;}
		set{properties = value;}
	}
    public List<ObjectOnLayer> Objects
	{
		get{return objects;}
		set{objects = value;}
	}
	public int[] Data
	{
		get{return data;}
		set{data = value;}
	}
	public int Height
	{
		get{return height;}
		set{height = value;}
	}
	public LayerName Name
	{
		get{return name;}
		set{name = value;}
	}
	public float Opacity
	{
		get{return opacity;}
		set{opacity = value;}
	}
	public TypeInfoLayer Type
	{
		get{return typeInfoLayer;}
		set{typeInfoLayer = value;}
	}
	public bool Visible
	{
		get{return visible;}
		set{visible = value;}
	}
	public int Width
	{
		get{return width;}
		set{width = value;}
	}
	public int X
	{
		get{return x;}
		set{x = value;}
	}
	public int Y
	{
		get{return y;}
		set{y = value;}
	}
	public string Color
	{
		get{return color;}
		set{color = value;}
	}
	public Draworder Drawor
	{
		get{return drawor;}
		set{drawor = value;}
	}
}
