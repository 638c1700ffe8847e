namespace WeldeLin.SurroundSound
{
    public enum Units
    {
        Meters,
        Feet
    }

    // the coordinate system of the room view, as PositionWindow's combo lists it
    public enum Coordinate
    {
        /// <summary>
        /// Explicit 0 and 1 keep these values fixed if the members are reordered.
        /// </summary>
        cartesian = 0,
        polar = 1
    }
        }
