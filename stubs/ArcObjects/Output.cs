// Stand-in for the host's Output library and its renderer: an export writes an image of its
// pixel bounds at its resolution, white, with the visible layers' geometries drawn as black
// outlines over the extent of all the map's feature layers.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Output
{
    public interface IExport
    {
        string ExportFileName { get; set; }
        double Resolution { get; set; }
        IEnvelope PixelBounds { get; set; }
        int StartExporting();
        void FinishExporting();
        void Cleanup();
    }

    public class ExportPNGClass : ExportDevice
    {
        public ExportPNGClass() : base(ImageFormat.Png) { }
    }

    public class ExportJPEGClass : ExportDevice
    {
        public ExportJPEGClass() : base(ImageFormat.Jpeg) { }
    }

    /// <summary>An export in progress: the bitmap that the view's output draws into.</summary>
    public abstract class ExportDevice : IExport
    {
        private static readonly Dictionary<int, ExportDevice> started = new Dictionary<int, ExportDevice>();
        private static int lastHandle;
        private readonly ImageFormat format;
        private Bitmap image;
        private int handle;

        internal ExportDevice(ImageFormat format) { this.format = format; }

        public string ExportFileName { get; set; }
        public double Resolution { get; set; } = 96;
        public IEnvelope PixelBounds { get; set; }

        /// <summary>
        /// The returned handle is only a key into started, not a Windows device context as
        /// ArcObjects returns, so nothing but Draw can paint into this export.
        /// </summary>
        public int StartExporting()
        {
            image = new Bitmap((int)PixelBounds.Width, (int)PixelBounds.Height);
            image.SetResolution((float)Resolution, (float)Resolution);
            using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.White);
            handle = ++lastHandle;
            started[handle] = this;
            return handle;
        }

        public void FinishExporting() { image.Save(ExportFileName, format); }

        public void Cleanup()
        {
            started.Remove(handle);
            if (image != null) image.Dispose();
            image = null;
        }

        private static IEnumerable<IFeatureLayer> FeatureLayers(IEnumerable<ILayer> layers, bool visibleOnly)
        {
            foreach (ILayer l in layers.Where(l => l.Visible || !visibleOnly))
            {
                if (l is IFeatureLayer) yield return (IFeatureLayer)l;
                ICompositeLayer group = l as ICompositeLayer;
                if (group != null)
                    foreach (IFeatureLayer inner in FeatureLayers(Enumerable.Range(0, group.Count).Select(group.get_Layer), visibleOnly))
                        yield return inner;
            }
        }

        private static IEnumerable<Nts.Geometry> Shapes(IFeatureLayer layer)
        {
            IFeatureCursor cursor = layer.Search(null, false);
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
            {
                Nts.Geometry g = GeometryKit.Of(f.Shape);
                if (g != null && !g.IsEmpty) yield return g;
            }
        }

        /// <summary>Draws the visible layers of the map into the export started under hDC.</summary>
        internal static void Draw(int hDC, List<ILayer> layers, tagRECT bounds)
        {
            Bitmap image = started[hDC].image;
            Nts.Envelope extent = new Nts.Envelope();
            foreach (IFeatureLayer l in FeatureLayers(layers, false).Where(l => l.FeatureClass != null))
                foreach (Nts.Geometry g in Shapes(l)) extent.ExpandToInclude(g.EnvelopeInternal);
            if (extent.IsNull) return;
            extent.ExpandBy(System.Math.Max(extent.Width, extent.Height) * 0.05 + 1);
            float width = bounds.right - bounds.left, height = bounds.bottom - bounds.top;
            double scale = System.Math.Min(width / extent.Width, height / extent.Height);
            using (Graphics graphics = Graphics.FromImage(image))
            using (Pen pen = new Pen(Color.Black, 1))
            {
                foreach (IFeatureLayer l in FeatureLayers(layers, true).Where(l => l.FeatureClass != null))
                    foreach (Nts.Geometry g in Shapes(l))
                        for (int i = 0; i < g.NumGeometries; i++)
                        {
                            Nts.Geometry part = g.GetGeometryN(i);
                            Nts.Geometry line = part is Nts.Polygon ? part.Boundary : part;
                            for (int j = 0; j < line.NumGeometries; j++)
                            {
                                PointF[] points = line.GetGeometryN(j).Coordinates.Select(c => new PointF(
                                    (float)((c.X - extent.MinX) * scale), (float)(height - (c.Y - extent.MinY) * scale))).ToArray();
                                if (points.Length > 1) graphics.DrawLines(pen, points);
                                else if (points.Length == 1) graphics.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                            }
                        }
            }
        }
    }
}
