/*
 * Holds a whole map description: map and tile sizes, orientation, render order, version, and lists
 * of layers, properties and tilesets, each exposed as a plain get/set property. A new map starts
 * with zero sizes, orthogonal orientation, right-down render order, version 1 and empty lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapInfo  {
	private int height;
	private Orientation orient;
	private Renderorder rendero;
	private int tileHeight;
	private int tileWidth;
	private int width;
	private List<MapInfoLayer> layers = new List<MapInfoLayer>();
	private List<MapInfoProperty> properties = new List<MapInfoProperty>();
	private List<MapInfoTileset> tilesets = new List<MapInfoTileset>();
	private int version = 1;
	
	public MapInfo()
	{
		// The constructor sets the same values as the field initializers, so the starting state
		// does not depend on which runs last.
		this.height = 0 ;
		this.layers = new List<MapInfoLayer>();
		this.orient = Orientation.ORTHOGONAL;
		this.properties = new List<MapInfoProperty>();
		this.rendero = Renderorder.RIGHTDOWN;
		this.tileHeight = 0;
		this.tilesets = new List<MapInfoTileset>();
		this.tileWidth = 0;
		this.version = 1;
		this.width = 0;
	}

	public int Height
	{
		get{return height;}
		set{height = value;}
	}
	public List<MapInfoLayer> Layers
	{
		get{return layers;}
		// The setter swaps the list reference, so code still holding the old list no longer sees
		// changes made through this map.
		set{layers = value;}
	}
	public Orientation Orient
	{
		get{return orient;}
		set{orient = value;}
	}
	public List<MapInfoProperty> Properties
	{
		get{return properties;}
		set{properties = value;}
	}
	public Renderorder Rendero
	{
		get{return rendero;}
		set{rendero = value;}
	}
	public int TileHeight
	{
		get{return tileHeight;}
		set{tileHeight = value;}
	}
	public List<MapInfoTileset> Tilesets
	{
		get{return tilesets;}
		set{tilesets = value;}
	}
	public int TileWidth
	{
		get{return tileWidth;}
		set{tileWidth = value;}
	}
	public int Version
	{
		get{return version;}
		set{version = value;}
	}
	public int Width
	{
		get{return width;}
		set{width = value;}
	}
}
