/*
 * Holds a RangenType together with its length, width, outer and inner radius and angle values.
 */
using serv;
using UnityEngine;

public class RangenValue
{
    public RangenType type;

    public float length;

    public float width;

    public float outerRadius;

    public float innerRadius;

    public float angle;
}
