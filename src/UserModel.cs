/*
 * Holds a user id and username, with one static instance field.
 */
using UnityEngine;

public class UserModel
{
    public static UserModel instance;

    public int userid;
    public int username;
}
