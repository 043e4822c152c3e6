/*
 * Declares three enums of two values each; each value's integer follows declaration order from
 * zero.
 */
namespace ObveDex.Mobile.App
{
    public enum CoordSelectWay
    {
        SelectFromDB,
        Survey,
    }

    public enum CornerStyle
    {
        Line,
        Curve,
    }

    public enum PointNumDefinition
    { 
        Point3Definition,
        Point4Definition,
    }
}
