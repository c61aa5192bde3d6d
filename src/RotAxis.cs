/// <summary>
/// Implicit values 0, 1, 2 for X, Y, Z; reordering renumbers them.
/// </summary>
public enum RotAxis
{
    AxisX,
    AxisY,
    AxisZ
}
