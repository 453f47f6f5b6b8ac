/// <summary>
/// Names an axis for scaling; Horizontal is its single value.
/// </summary>
public enum ScaleAxis
{
    Horizontal,
}
