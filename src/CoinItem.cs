/*
 * Holds an id and a purchase identifier string on a scene object.
 */
using UnityEngine;

public class CoinItem : MonoBehaviour
{
    public int id;
    public string idPuchase;
}
