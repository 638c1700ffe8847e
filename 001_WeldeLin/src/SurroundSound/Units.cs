namespace WeldeLin.SurroundSound
{
    public enum Units
    {
        Meters,
        Feet
    }
        }
