/*
 * Small option enums for the controls and filters in this namespace, each numbered from zero in
 * declaration order. C# is case-sensitive, so Directions and directions are separate types, even
 * though both list the same two values.
 */
namespace WeldeLin
{
    public enum ArrowDirection
    {
        Up, Down
    }
    public enum Directions
    {
        updown, leftright
    }

    public enum FirstOrderType
    {
        lowpass,
        highpass,
        allpass
    }

    /// <summary>
    /// The direction of the arrow for db range
    /// </summary>
    public enum direction
    {
        up,
        down,
        left,
        right
    }

    public enum directions
    {
        updown,
        leftright
    }
    public enum endmode
    {
        plain,
        round
    }

    public enum mode
    {
        upright,
        downright,
        upleft,
        downleft,
        upjoin,
        downjoin
    }

    public enum shadow
    {
        Extrude,
        Indent
    }

    public enum ticks
    {
        linear,
        arbitrary,
        none
    }

    public enum ticks2
    {
        left,
        right
    }
}
