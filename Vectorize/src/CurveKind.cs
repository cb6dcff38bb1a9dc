/*
 * Declares the two curve kinds, Line and Bezier, as an enum.
 */
using Point2i = System.Drawing.Point;

namespace Vectorize {
    public enum CurveKind { Line, Bezier }
}
