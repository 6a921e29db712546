// Stand-in for the CAD host's 2D geometry: a point and the plane geometry the add-in asks for.
using System;

namespace ObleTia.ObleTiaCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    public class GeometryCalculator
    {
        /// <summary>Rotates a point about the origin by an angle in degrees, counter-clockwise.</summary>
        public Point2d RotatePoint(Point2d point, double angleDegrees)
        {
            double a = angleDegrees * Math.PI / 180.0;
            double cos = Math.Cos(a), sin = Math.Sin(a);
            return new Point2d(point.X * cos - point.Y * sin, point.X * sin + point.Y * cos);
        }
    }
}
