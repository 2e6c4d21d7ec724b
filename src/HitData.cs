/*
 * Value type bundling one hit's damage, origin, impact point, velocity and tag.
 */
using UnityEngine;

public struct HitData
{
    public float damage;
    public Vector2 origin;
    public Vector2 point;
    public Vector2 velocity;
    public string tag;

    /// <summary>
    /// Leaves tag empty; the five-argument constructor sets one.
    /// </summary>
    public HitData(float damage, Vector2 origin, Vector2 point, Vector2 velocity)
    {
        this.damage = damage;
        this.origin = origin;
        this.point = point;
        this.velocity = velocity;
        this.tag = "";
    }

    public HitData(float damage, Vector2 origin, Vector2 point, Vector2 velocity, string tag)
    {
        this.damage = damage;
        this.origin = origin;
        this.point = point;
        this.velocity = velocity;
        this.tag = tag;
    }

    /// <summary>
    /// Damage defaults to 1 and tag is left empty.
    /// </summary>
    public HitData(Vector2 origin, Vector2 point, Vector2 velocity)
    {
        this.damage = 1;
        this.origin = origin;
        this.point = point;
        this.velocity = velocity;
        this.tag = "";
    }
}
