// Stand-in for the host's Geometry library: points, polygons, envelopes and the topological and
// relational operators the add-in calls, computed with NetTopologySuite underneath.
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryNull = 0,
        esriGeometryPoint = 1,
        esriGeometryMultipoint = 2,
        esriGeometryPolyline = 3,
        esriGeometryPolygon = 4
    }

    public interface IGeometry
    {
    }

    public interface ISpatialReference
    {
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        void PutCoords(double X, double Y);
    }

    public interface IPolygon : IGeometry
    {
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint, ref object before, ref object after);
    }

    public interface IArea
    {
        IPoint Centroid { get; }
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; }
        double YMin { get; }
        double XMax { get; }
        double YMax { get; }
        double Width { get; }
        double Height { get; }
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
    }

    public interface ITopologicalOperator
    {
        IGeometry Buffer(double distance);
    }

    public interface IRelationalOperator
    {
        bool Contains(IGeometry other);
    }

    /// <summary>Gives the NetTopologySuite geometry behind a stand-in geometry.</summary>
    internal interface INtsGeometry
    {
        Nts.Geometry Nts { get; }
    }

    internal static class GeometryKit
    {
        internal static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        internal static Nts.Geometry Of(IGeometry g) { return (g as INtsGeometry)?.Nts; }

        internal static IGeometry Wrap(Nts.Geometry g)
        {
            if (g == null) return null;
            if (g is Nts.Point p) return new PointClass { X = p.X, Y = p.Y };
            if (g is Nts.Polygon || g is Nts.MultiPolygon) return new PolygonClass(g);
            return new PolylineGeometry(g);
        }

    }

    /// <summary>The operators every stand-in geometry offers.</summary>
    public abstract class GeometryOperators : IGeometry, ITopologicalOperator, IRelationalOperator, INtsGeometry
    {
        internal abstract Nts.Geometry Nts { get; }
        Nts.Geometry INtsGeometry.Nts { get { return Nts; } }
        public IGeometry Buffer(double distance) { return GeometryKit.Wrap(Nts.Buffer(distance)); }
        public bool Contains(IGeometry other) { return Nts.Contains(GeometryKit.Of(other)); }
    }

    public class PointClass : GeometryOperators, IPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public void PutCoords(double X, double Y) { this.X = X; this.Y = Y; }
        internal override Nts.Geometry Nts { get { return GeometryKit.Factory.CreatePoint(new Nts.Coordinate(X, Y)); } }
    }

    public class PolygonClass : GeometryOperators, IPolygon, IPointCollection, IArea
    {
        private Nts.Geometry shape;
        private List<Nts.Coordinate> added;

        public PolygonClass() { }
        internal PolygonClass(Nts.Geometry shape) { this.shape = shape; }

        internal override Nts.Geometry Nts
        {
            get
            {
                if (added == null) return shape ?? GeometryKit.Factory.CreatePolygon();
                if (added.Count < 3) return GeometryKit.Factory.CreatePolygon();
                List<Nts.Coordinate> ring = new List<Nts.Coordinate>(added);
                if (!ring[0].Equals2D(ring[ring.Count - 1])) ring.Add(ring[0].Copy());
                return GeometryKit.Factory.CreatePolygon(ring.ToArray());
            }
        }

        private Nts.Coordinate[] Vertices { get { return added != null ? added.ToArray() : Nts.Coordinates; } }
        public int PointCount { get { return Vertices.Length; } }
        public IPoint get_Point(int i) { Nts.Coordinate c = Vertices[i]; return new PointClass { X = c.X, Y = c.Y }; }

        /// <summary>
        /// The before and after arguments are ignored in this stub, so each point is appended to
        /// the end of the vertex list, unlike ArcObjects, where a vertex index given in before or
        /// after inserts the point at that position.
        /// </summary>
        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            if (added == null) added = shape == null ? new List<Nts.Coordinate>() : shape.Coordinates.ToList();
            added.Add(new Nts.Coordinate(inPoint.X, inPoint.Y));
        }

        public IPoint Centroid
        {
            get { Nts.Point c = Nts.Centroid; return new PointClass { X = c.X, Y = c.Y }; }
        }
    }

    /// <summary>Lines and other shapes that the add-in handles only as IGeometry.</summary>
    internal class PolylineGeometry : GeometryOperators
    {
        private readonly Nts.Geometry shape;
        internal PolylineGeometry(Nts.Geometry shape) { this.shape = shape; }
        internal override Nts.Geometry Nts { get { return shape; } }
    }

    public class EnvelopeClass : IEnvelope
    {
        public double XMin { get; private set; }
        public double YMin { get; private set; }
        public double XMax { get; private set; }
        public double YMax { get; private set; }
        public double Width { get { return XMax - XMin; } }
        public double Height { get { return YMax - YMin; } }

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            this.XMin = XMin; this.YMin = YMin; this.XMax = XMax; this.YMax = YMax;
        }
    }
}
