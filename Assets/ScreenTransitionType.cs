/*
 * Enumerates the kinds of screen transition, with None meaning no transition.
 */
using UnityEngine;

public enum ScreenTransitionType
{
    /// <summary>
    /// The explicit -1 keeps Open at 0, so Close is 1, Collapse 2 and Expand 3.
    /// </summary>
    None = -1,
    Open,
    Close,
    Collapse,
    Expand,
}
