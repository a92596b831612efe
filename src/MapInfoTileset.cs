/*
 * Describes one tileset: first index, image name and pixel size, margin, spacing, tile size, name
 * and a property list, all as plain get/set properties. A new tileset starts with zero numbers, an
 * empty image string, name ROAD_FORREST and an empty property list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapInfoTileset {
	private int firstgrid;
	private string image;
	private int imageheight;
	private int imangewidth;
	private int margin;
	private NameTile name;
	private List<TilesetProperty> properties;
	private int spacing;
	private int tileheight;
	private int tilewidth;
	
	/// <summary>
	/// spacing is not assigned here and keeps the int default of 0.
	/// </summary>
	public MapInfoTileset()
	{
		this.firstgrid = 0;
		this.image = string.Empty;
		this.imageheight = 0;
		this.imangewidth = 0;
		this.margin = 0;
		this.name = NameTile.ROAD_FORREST;
		this.properties = new List<TilesetProperty>();
		this.tileheight = 0;
		this.tilewidth = 0;
	}
	
	public int Firstgrid
	{
		get{return firstgrid;}
		set{firstgrid = value;}
	}
	public string Image
	{
		get{return image;}
		set{image = value;}
	}
	public int Imageheight
	{
		get{return imageheight;}
		set{imageheight = value;}
	}
	public int Imangewidth
	{
		get{return imangewidth;}
		set{imangewidth = value;}
	}
	public int Margin
	{
		get{return margin;}
		set{margin = value;}
	}
	public NameTile Name
	{
		get{return name;}
		set{name = value;}
	}
	public List<TilesetProperty> Properties
	{
		get{return properties;}
		set{properties = value;}
	}
	public int Spacing
	{
		get{return spacing;}
		set{spacing = value;}
	}
	public int Tileheight
	{
		get{return tileheight;}
		set{tileheight = value;}
	}
	public int Tilewidth
	{
		get{return tilewidth;}
		set{tilewidth = value;}
	}
}
