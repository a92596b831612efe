/*
 * Holds a layer's id and its height and width sizes; all three default to 0.
 */
using UnityEngine;

public class MapInfoLayerProperty 
{ 
	private int id;
	private int sizeH;
	private int sizeW;

	public int Id
	{
		get{return id;}
		set{id = value;}
	}
	public int SizeH
	{
		get{return sizeH;}
		set{sizeH = value;}
	}
	public int SizeW
	{
		get{return sizeW;}
		set{sizeW = value;}
	}
}
