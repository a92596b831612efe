/*
 * Data holder pairing a gift's integer id with its sprite.
 */
using UnityEngine;

public class GiftModel
{
	public int id;
	public Sprite sprite;
	
	public GiftModel()
	{
	}
	
	public GiftModel(int id1, Sprite sprite1)
	{
		this.id = id1;
		this.sprite = sprite1;
	}
}
