/*
 * Enumerates screen states, numbered from Open at 0 to Collapsed at 4.
 */
using UnityEngine;

public enum ScreenState
{
    Open,
    InTransition,
    Closed,
    Expanded,
    Collapsed,
}
