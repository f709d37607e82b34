/*
 * Three movement states whose default integer values are 0, 1 and 2.
 */
using System;

[Serializable]
public enum directionMove
{
    forward,
    reverse,
    stop
}
