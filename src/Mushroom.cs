/*
 * A plain record of nine public int fields with no behaviour of its own.
 */
using UnityEngine;
public class Mushroom
{
    public int id;
    public int x;
    public int y;
    public int w;
    public int h;
    public int num;
    public int delta;
    public int index;
    public int per;
}
