/*
 * Same three states as directionMove, as a distinct type needing a cast between them.
 */
using System;

[Serializable]
public enum directionMove1
{
    forward,
    reverse,
    stop
}
