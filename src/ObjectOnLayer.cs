/*
 * Describes one object placed on a layer: pixel position, size, rotation, name, type, visibility
 * and a property list. XMatrix and YMatrix turn the pixel position into grid indices by integer
 * division by 64, while the other members are plain get/set properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectOnLayer
{
	private int height;
    private string name;
    private List<ObjectOnLayerProperty> properties;
	private int rotation;
    private string type;
	private bool visible;
	private int width;
	private int x;
	private int y;
    private int xMatrix;
    private int yMatrix;
    /// <summary>
    /// A new object starts at position 0,0 with zero size and rotation, empty strings, no
    /// properties and not visible.
    /// </summary>
    public ObjectOnLayer()
	{
        this.height = 0;
        this.name = string.Empty;
        this.properties = new List<ObjectOnLayerProperty>();
        this.rotation = 0;
        this.type = string.Empty;
		this.visible = false;
		this.width = 0;
		this.x = 0;
		this.y = 0;
	}

    public int XMatrix
    {
        // The value is computed from x on each read. Integer division truncates toward zero: x =
        // 130 gives column 2, x = 63 gives 0, and x = -10 also gives 0 rather than -1.
        get { return (x / 64); }
        set { xMatrix = value; }
    }

    public int YMatrix
    {
        // Same rule on y: y = 200 gives row 3.
        get { return (y / 64); }
        set { yMatrix = value; }
    }

    public int Height
    {
        get { return height; }
        set { height = value; }
    }
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    public List<ObjectOnLayerProperty> Properties
    {
        get { return properties; }
        set { properties = value; }
    }
    public int Rotation
    {
        get { return rotation; }
        set { rotation = value; }
    }
    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    public bool Visible
    {
        get { return visible; }
        set { visible = value; }
    }
    public int Width
    {
        get { return width; }
        set { width = value; }
    }
    public int X
    {
        get { return x; }
        set { x = value; }
    }
    public int Y
    {
        get { return y; }
        set { y = value; }
    }
}
