/*
 * Turns the status codes of the 2D calculations and of the polygon area calculation into an
 * exception whose message tells the user what went wrong. Each constructor passes its status
 * through a GetMessage overload to the base Exception message. The status code itself is not kept
 * on the exception.
 */
using System;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile
{
    /// <summary>
    /// A calculation that failed, with a message for the user that says why.
    /// </summary>
    public class BasicCalc2DException : Exception
    {
        public BasicCalc2DException(BasicCalc2D.Status status)
            : base(GetMessage(status))
        {
        }

        public BasicCalc2DException(PolygonAreaStatus status)
            : base(GetMessage(status))
        {
        }

        /// <summary>
        /// Each status maps to one fixed English sentence. A new Status value needs a case here, or
        /// it will show the generic text.
        /// </summary>
        private static string GetMessage(BasicCalc2D.Status status)
        {
            switch (status)
            {
                // The success code has a message too, so every status maps to some text.
                case BasicCalc2D.Status.Normally:
                    return "The calculation succeeded.";
                case BasicCalc2D.Status.MessageAngZero:
                    return "The lines are parallel; there is no intersection point.";
                case BasicCalc2D.Status.ErrorZeroLength:
                    return "A distance or radius is zero.";
                case BasicCalc2D.Status.ErrorABZero:
                    return "The line has no direction.";
                case BasicCalc2D.Status.ErrorLine1Zero:
                    return "Line 1 has no direction.";
                case BasicCalc2D.Status.ErrorLine2Zero:
                    return "Line 2 has no direction.";
                case BasicCalc2D.Status.ErrorConeside0:
                    return "The figures coincide; there is no single intersection point.";
                // ErrorNoCross and ErrorMove give the user the same text.
                case BasicCalc2D.Status.ErrorNoCross:
                case BasicCalc2D.Status.ErrorMove:
                    return "There is no intersection point.";
                case BasicCalc2D.Status.TheSameCoords:
                    return "Two of the points have the same coordinates.";
                case BasicCalc2D.Status.NoCrossingPoint:
                    return "The lines have no crossing point.";
                case BasicCalc2D.Status.PointArrayOrderInvalidity:
                    return "Enter the points in order towards and away from the corner.";
                // InvalidCoordinates and any code not listed share the generic message.
                case BasicCalc2D.Status.InvalidCoordinates:
                default:
                    return "The coordinates or values entered are not valid.";
            }
        }

        private static string GetMessage(PolygonAreaStatus status)
        {
            switch (status)
            {
                case PolygonAreaStatus.Success:
                    return "The calculation succeeded.";
                case PolygonAreaStatus.TooFewPoints:
                    return "At least three points are needed.";
                case PolygonAreaStatus.NoHeight:
                    return "A point has no height.";
                case PolygonAreaStatus.LinesCross:
                    return "Lines of the area cross each other.";
                // InvalidConnection and any unlisted status fall back to the connection message.
                case PolygonAreaStatus.InvalidConnection:
                default:
                    return "The connection line is not valid.";
            }
        }
    }
}
