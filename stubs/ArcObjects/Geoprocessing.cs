// Stand-in for the host's geoprocessor and the tools the add-in runs. Each tool computes its
// output from its inputs with NetTopologySuite, registers it under its path and, with
// AddOutputsToMap, adds it to the running application's map.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGPProcess
    {
        string ToolName { get; }
    }

    public interface IGPValue
    {
        string GetAsText();
    }

    public interface IGeoProcessorResult
    {
        IGPValue GetOutput(int Index);
    }

    public interface IGPUtilities
    {
        void DecodeFeatureLayer(IGPValue pValue, out IFeatureClass ppFeatureClass, out IQueryFilter ppQueryFilter);
    }

    public interface IGPUtilities3 : IGPUtilities
    {
    }

    public class GPUtilitiesClass : IGPUtilities3
    {
        public void DecodeFeatureLayer(IGPValue pValue, out IFeatureClass ppFeatureClass, out IQueryFilter ppQueryFilter)
        {
            // The filter is always a new, empty one here, whatever the value names, and the
            // feature class is opened from the value's text as a path; ArcObjects instead carries
            // a feature layer's definition query into the returned filter.
            ppFeatureClass = (IFeatureClass)Tools.Open(pValue.GetAsText());
            ppQueryFilter = new QueryFilterClass();
        }
    }

    internal class GPValue : IGPValue
    {
        private readonly string path;
        internal GPValue(string path) { this.path = path; }
        public string GetAsText() { return path; }
    }

    internal class GeoProcessorResult : IGeoProcessorResult
    {
        private readonly List<string> outputs;
        internal GeoProcessorResult(List<string> outputs) { this.outputs = outputs; }
        public IGPValue GetOutput(int Index) { return new GPValue(outputs[Index]); }
    }

    /// <summary>A tool the stand-in geoprocessor can run; it returns its output paths.</summary>
    internal interface IToolRun
    {
        List<string> Run(ESRI.ArcGIS.Geoprocessor.Geoprocessor gp);
    }

    /// <summary>Reading inputs and making outputs for the tools.</summary>
    internal static class Tools
    {
        internal static void Split(string path, out string folder, out string name)
        {
            int i = path.Replace('/', '\\').LastIndexOf('\\');
            folder = i < 0 ? "" : path.Substring(0, i);
            name = path.Substring(i + 1);
            if (name.EndsWith(".shp", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 4);
        }

        internal static Table Open(string path)
        {
            string folder, name;
            Split(path, out folder, out name);
            return (Table)Workspaces.Open(folder).OpenTable(name);
        }

        /// <summary>A table, feature class, feature layer (its definition applies) or path, with the OIDs it gives.</summary>
        internal static Table Input(object value, out List<int> oids)
        {
            FeatureLayerClass layer = value as FeatureLayerClass;
            Table table = layer != null ? (Table)layer.FeatureClass : value is string ? Open((string)value) : (Table)value;
            if (table == null) throw new COMException("ERROR 000732: Input dataset does not exist or is not supported");
            oids = table.Select(null, layer == null ? null : layer.DefinitionExpression);
            return table;
        }

        internal static FeatureClass Features(object value, out List<Nts.Geometry> shapes, out List<int> oids)
        {
            FeatureClass fc = Input(value, out oids) as FeatureClass;
            if (fc == null) throw new COMException("ERROR 000732: Input is not a feature class");
            int shapeIndex = fc.FindField("Shape");
            List<int> withShape = oids.Where(o => GeometryKit.Of(fc.records[o][shapeIndex] as IGeometry) != null).ToList();
            shapes = withShape.Select(o => GeometryKit.Of(fc.records[o][shapeIndex] as IGeometry)).ToList();
            oids = withShape;
            return fc;
        }

        internal static double Number(object value)
        {
            if (value == null) return 0;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim().Split(' ')[0];
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static Workspace OutputWorkspace(ESRI.ArcGIS.Geoprocessor.Geoprocessor gp, string path, out string name)
        {
            string folder;
            Split(path, out folder, out name);
            Workspace ws = Workspaces.ForOutput(folder);
            if (ws.datasets.ContainsKey(name))
            {
                if (!gp.OverwriteOutput) throw new COMException("ERROR 000258: Output " + path + " already exists");
                ws.datasets.Remove(name);
            }
            return ws;
        }

        internal static FeatureClass NewFeatureClass(ESRI.ArcGIS.Geoprocessor.Geoprocessor gp, string path, esriGeometryType type, IEnumerable<IField> fields = null)
        {
            string name;
            Workspace ws = OutputWorkspace(gp, path, out name);
            return ws.Add(new FeatureClass(ws, name, type, fields));
        }

        internal static Table NewTable(ESRI.ArcGIS.Geoprocessor.Geoprocessor gp, string path, IEnumerable<IField> fields)
        {
            string name;
            Workspace ws = OutputWorkspace(gp, path, out name);
            return ws.Add(new Table(ws, name, fields));
        }

        internal static IField Field(string name, esriFieldType type) { return new FieldClass { Name = name, Type = type }; }

        internal static void AddFeature(FeatureClass fc, Nts.Geometry shape, params object[] attributes)
        {
            object[] values = fc.NewValues();
            values[1] = GeometryKit.Wrap(shape);
            for (int i = 0; i < attributes.Length; i++) values[2 + i] = attributes[i];
            fc.Insert(values);
        }

        internal static void AddRow(Table table, params object[] attributes)
        {
            object[] values = table.NewValues();
            for (int i = 0; i < attributes.Length; i++) values[1 + i] = attributes[i];
            table.Insert(values);
        }
    }
}

namespace ESRI.ArcGIS.Geoprocessor
{
    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.Geoprocessing;

    public class Geoprocessor
    {
        private string messages = "";

        public bool OverwriteOutput { get; set; }
        public bool AddOutputsToMap { get; set; } = true;

        /// <summary>Runs the tool; a failed tool throws, as the host's geoprocessor does.</summary>
        public object Execute(IGPProcess process, object trackCancel)
        {
            // trackCancel is never read, so a run cannot be cancelled here, unlike the ArcObjects
            // geoprocessor, which checks the ITrackCancel it is given.
            messages = "Executing: " + process.ToolName + Environment.NewLine;
            List<string> outputs;
            try
            {
                outputs = ((IToolRun)process).Run(this);
            }
            catch (Exception e)
            {
                messages += e.Message + Environment.NewLine + "Failed to execute (" + process.ToolName + ").";
                throw new COMException(messages);
            }
            messages += "Succeeded.";
            MxApplication app = MxApplication.Current;
            if (AddOutputsToMap && app != null)
            {
                IMap map = ((IMxDocument)app.Document).FocusMap;
                foreach (string path in outputs)
                {
                    string folder, name;
                    Tools.Split(path, out folder, out name);
                    Workspace ws = Workspaces.Find(folder);
                    Table output;
                    if (ws == null || !ws.datasets.TryGetValue(name, out output)) continue;
                    if (output is IFeatureClass) map.AddLayer(new FeatureLayerClass { Name = name, FeatureClass = (IFeatureClass)output });
                    else ((ITableCollection)map).AddTable(output);
                }
            }
            return new GeoProcessorResult(outputs);
        }

        /// <summary>
        /// severity is ignored and every message of the last Execute comes back, unlike ArcObjects,
        /// which returns only the messages of the severity asked for.
        /// </summary>
        public string GetMessages(ref object severity) { return messages; }
    }
}

namespace ESRI.ArcGIS.DataManagementTools
{
    using ESRI.ArcGIS.Geoprocessing;
    using Gp = ESRI.ArcGIS.Geoprocessor.Geoprocessor;

    public class CreateFileGDB : IGPProcess, IToolRun
    {
        public object out_folder_path { get; set; }
        public object out_name { get; set; }
        public string ToolName { get { return "CreateFileGDB"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            string name = Convert.ToString(out_name);
            string path = Workspaces.Join(Convert.ToString(out_folder_path), name.EndsWith(".gdb", StringComparison.OrdinalIgnoreCase) ? name : name + ".gdb");
            if (Workspaces.Find(path) != null && !gp.OverwriteOutput) throw new COMException("ERROR 000258: Output " + path + " already exists");
            System.IO.Directory.CreateDirectory(path);
            Workspaces.Create(path, esriWorkspaceType.esriLocalDatabaseWorkspace);
            return new List<string> { path };
        }
    }

    /// <summary>The union of all polygon boundaries, one feature per resulting line.</summary>
    public class PolygonToLine : IGPProcess, IToolRun
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }
        public string ToolName { get { return "PolygonToLine"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<Nts.Geometry> shapes;
            List<int> oids;
            Tools.Features(in_features, out shapes, out oids);
            FeatureClass output = Tools.NewFeatureClass(gp, Convert.ToString(out_feature_class), esriGeometryType.esriGeometryPolyline);
            NetTopologySuite.Operation.Linemerge.LineMerger merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
            // The output has no attributes here, unlike the real tool, whose default neighbour
            // option adds LEFT_FID and RIGHT_FID to each line.
            if (shapes.Count > 0) merger.Add(NetTopologySuite.Operation.Union.UnaryUnionOp.Union(shapes.Select(s => s.Boundary).ToList()));
            foreach (Nts.Geometry line in merger.GetMergedLineStrings()) Tools.AddFeature(output, line);
            return new List<string> { Convert.ToString(out_feature_class) };
        }
    }

    /// <summary>One feature, the union of the input.</summary>
    public class Dissolve : IGPProcess, IToolRun
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }
        public string ToolName { get { return "Dissolve"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<Nts.Geometry> shapes;
            List<int> oids;
            FeatureClass input = Tools.Features(in_features, out shapes, out oids);
            FeatureClass output = Tools.NewFeatureClass(gp, Convert.ToString(out_feature_class), input.ShapeType);
            if (shapes.Count > 0) Tools.AddFeature(output, NetTopologySuite.Operation.Union.UnaryUnionOp.Union(shapes));
            return new List<string> { Convert.ToString(out_feature_class) };
        }
    }

    /// <summary>Cells of the given size over the template's extent; with LABELS, cell-centre points too.</summary>
    public class CreateFishnet : IGPProcess, IToolRun
    {
        public object out_feature_class { get; set; }
        public object origin_coord { get; set; }
        public object y_axis_coord { get; set; }
        public object cell_width { get; set; }
        public object cell_height { get; set; }
        public object number_rows { get; set; }
        public object number_columns { get; set; }
        public object labels { get; set; }
        public object template { get; set; }
        public object geometry_type { get; set; }
        public string ToolName { get { return "CreateFishnet"; } }

        /// <summary>
        /// geometry_type and y_axis_coord are never read: cells are always axis-aligned polygons
        /// here, while the real tool can output polylines and rotates the grid towards the y-axis
        /// point.
        /// </summary>
        List<string> IToolRun.Run(Gp gp)
        {
            List<int> oids;
            IEnvelope extent = ((IGeoDataset)Tools.Input(template, out oids)).Extent;
            double width = Tools.Number(cell_width), height = Tools.Number(cell_height);
            if (width <= 0 || height <= 0) throw new COMException("ERROR 000989: The cell size must be greater than zero");
            string[] origin = Convert.ToString(origin_coord ?? "", CultureInfo.InvariantCulture).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double x0 = origin.Length == 2 ? double.Parse(origin[0], CultureInfo.InvariantCulture) : extent.XMin;
            double y0 = origin.Length == 2 ? double.Parse(origin[1], CultureInfo.InvariantCulture) : extent.YMin;
            int columns = (int)Tools.Number(number_columns), rows = (int)Tools.Number(number_rows);
            if (columns <= 0) columns = Math.Max(1, (int)Math.Ceiling((extent.XMax - x0) / width));
            if (rows <= 0) rows = Math.Max(1, (int)Math.Ceiling((extent.YMax - y0) / height));
            string path = Convert.ToString(out_feature_class);
            FeatureClass cells = Tools.NewFeatureClass(gp, path, esriGeometryType.esriGeometryPolygon);
            bool withLabels = string.Equals(Convert.ToString(labels), "LABELS", StringComparison.OrdinalIgnoreCase);
            FeatureClass centres = withLabels ? Tools.NewFeatureClass(gp, path + "_label", esriGeometryType.esriGeometryPoint) : null;
            Nts.GeometryFactory f = GeometryKit.Factory;
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                {
                    double x = x0 + c * width, y = y0 + r * height;
                    Tools.AddFeature(cells, f.ToGeometry(new Nts.Envelope(x, x + width, y, y + height)));
                    if (withLabels) Tools.AddFeature(centres, f.CreatePoint(new Nts.Coordinate(x + width / 2, y + height / 2)));
                }
            return withLabels ? new List<string> { path, path + "_label" } : new List<string> { path };
        }
    }

    /// <summary>Up to 100 random points inside each constraining polygon, none closer than the minimum distance.</summary>
    public class CreateRandomPoints : IGPProcess, IToolRun
    {
        private static readonly Random random = new Random();
        public object out_path { get; set; }
        public object out_name { get; set; }
        public object constraining_feature_class { get; set; }
        public object number_of_points_or_field { get; set; }
        public object minimum_allowed_distance { get; set; }
        public object multipoint_size { get; set; }
        public string ToolName { get { return "CreateRandomPoints"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<Nts.Geometry> shapes;
            List<int> oids;
            // multipoint_size is never read, so the output is always single points here, while the
            // real tool can write multipoints.
            Tools.Features(constraining_feature_class, out shapes, out oids);
            string path = Workspaces.Join(Convert.ToString(out_path), Convert.ToString(out_name));
            FeatureClass output = Tools.NewFeatureClass(gp, path, esriGeometryType.esriGeometryPoint, new[] { Tools.Field("CID", esriFieldType.esriFieldTypeInteger) });
            // A field name here fails in Number's parse, unlike the real tool, which reads a point
            // count per polygon from that field.
            int wanted = number_of_points_or_field == null ? 100 : (int)Tools.Number(number_of_points_or_field);
            double spacing = Tools.Number(minimum_allowed_distance);
            List<Nts.Point> placed = new List<Nts.Point>();
            for (int i = 0; i < shapes.Count; i++)
            {
                Nts.Envelope env = shapes[i].EnvelopeInternal;
                int count = 0;
                for (int attempt = 0; attempt < wanted * 50 && count < wanted && !shapes[i].IsEmpty; attempt++)
                {
                    Nts.Point p = GeometryKit.Factory.CreatePoint(new Nts.Coordinate(env.MinX + random.NextDouble() * env.Width, env.MinY + random.NextDouble() * env.Height));
                    if (!shapes[i].Contains(p) || placed.Any(q => q.Distance(p) < spacing)) continue;
                    placed.Add(p);
                    Tools.AddFeature(output, p, oids[i]);
                    count++;
                }
            }
            return new List<string> { path };
        }
    }

    /// <summary>An empty feature class with the fields and shape type of the template.</summary>
    public class CreateFeatureclass : IGPProcess, IToolRun
    {
        public object out_path { get; set; }
        public object out_name { get; set; }
        public object geometry_type { get; set; }
        public object template { get; set; }
        public object spatial_reference { get; set; }
        public string ToolName { get { return "CreateFeatureclass"; } }

        /// <summary>
        /// spatial_reference is never read, so the new feature class gets no spatial reference from
        /// it here, unlike the real tool.
        /// </summary>
        List<string> IToolRun.Run(Gp gp)
        {
            List<int> oids;
            FeatureClass source = template == null ? null : Tools.Input(template, out oids) as FeatureClass;
            string kind = Convert.ToString(geometry_type ?? "").ToUpperInvariant();
            esriGeometryType type = kind == "POLYGON" ? esriGeometryType.esriGeometryPolygon : kind == "POINT" ? esriGeometryType.esriGeometryPoint
                : kind == "POLYLINE" ? esriGeometryType.esriGeometryPolyline : source != null ? source.ShapeType : esriGeometryType.esriGeometryPolygon;
            string path = Workspaces.Join(Convert.ToString(out_path), Convert.ToString(out_name));
            Tools.NewFeatureClass(gp, path, type, source == null ? null : source.fields.Skip(1));
            return new List<string> { path };
        }
    }

    /// <summary>Its parameters only: the stand-in cannot run it, and it fails like a failed tool.</summary>
    public class SelectLayerByLocation : IGPProcess, IToolRun
    {
        public object in_layer { get; set; }
        public object select_features { get; set; }
        public object overlap_type { get; set; }
        public object selection_type { get; set; }
        public string ToolName { get { return "SelectLayerByLocation"; } }
        List<string> IToolRun.Run(Gp gp) { throw new COMException("ERROR 999999: SelectLayerByLocation is not available in the stand-in"); }
    }
}

namespace ESRI.ArcGIS.AnalysisTools
{
    using ESRI.ArcGIS.Geoprocessing;
    using Gp = ESRI.ArcGIS.Geoprocessor.Geoprocessor;

    /// <summary>A row each way for every pair of polygons that touch.</summary>
    public class PolygonNeighbors : IGPProcess, IToolRun
    {
        public object in_features { get; set; }
        public object out_table { get; set; }
        public string ToolName { get { return "PolygonNeighbors"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<Nts.Geometry> shapes;
            List<int> oids;
            FeatureClass input = Tools.Features(in_features, out shapes, out oids);
            string oid = input.OIDFieldName;
            Table output = Tools.NewTable(gp, Convert.ToString(out_table), new[] {
                Tools.Field("src_" + oid, esriFieldType.esriFieldTypeInteger), Tools.Field("nbr_" + oid, esriFieldType.esriFieldTypeInteger),
                Tools.Field("LENGTH", esriFieldType.esriFieldTypeDouble), Tools.Field("NODE_COUNT", esriFieldType.esriFieldTypeInteger) });
            for (int i = 0; i < shapes.Count; i++)
                for (int j = 0; j < shapes.Count; j++)
                {
                    if (i == j || !shapes[i].Intersects(shapes[j])) continue;
                    Nts.Geometry shared = shapes[i].Boundary.Intersection(shapes[j].Boundary);
                    double length = shared.Length;
                    Tools.AddRow(output, oids[i], oids[j], length, length > 0 ? 0 : Math.Max(1, shared.NumGeometries));
                }
            return new List<string> { Convert.ToString(out_table) };
        }
    }

    /// <summary>INPUT_FID, NEAR_FID and DISTANCE for pairs within the radius.</summary>
    public class PointDistance : IGPProcess, IToolRun
    {
        public object in_features { get; set; }
        public object near_features { get; set; }
        public object out_table { get; set; }
        public object search_radius { get; set; }
        public string ToolName { get { return "PointDistance"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<Nts.Geometry> inShapes, nearShapes;
            List<int> inOids, nearOids;
            FeatureClass input = Tools.Features(in_features, out inShapes, out inOids);
            FeatureClass near = Tools.Features(near_features, out nearShapes, out nearOids);
            // Only the first word of the radius is used, so a unit such as "5 Kilometers" is
            // dropped rather than converted as the real tool does.
            double radius = search_radius == null ? double.MaxValue : Tools.Number(search_radius);
            Table output = Tools.NewTable(gp, Convert.ToString(out_table), new[] {
                Tools.Field("INPUT_FID", esriFieldType.esriFieldTypeInteger), Tools.Field("NEAR_FID", esriFieldType.esriFieldTypeInteger),
                Tools.Field("DISTANCE", esriFieldType.esriFieldTypeDouble) });
            for (int i = 0; i < inShapes.Count; i++)
            {
                var pairs = Enumerable.Range(0, nearShapes.Count)
                    .Where(j => !(input == near && inOids[i] == nearOids[j]))
                    .Select(j => new { id = nearOids[j], distance = inShapes[i].Distance(nearShapes[j]) })
                    .Where(p => p.distance <= radius).OrderBy(p => p.distance).ToList();
                foreach (var p in pairs) Tools.AddRow(output, inOids[i], p.id, p.distance);
            }
            return new List<string> { Convert.ToString(out_table) };
        }
    }

    /// <summary>"FIELD STAT" with FIRST or COUNT, grouped by the case field, with FREQUENCY.</summary>
    public class Statistics : IGPProcess, IToolRun
    {
        public object in_table { get; set; }
        public object out_table { get; set; }
        public object statistics_fields { get; set; }
        public object case_field { get; set; }
        public string ToolName { get { return "Statistics"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<int> oids;
            Table input = Tools.Input(in_table, out oids);
            string[][] stats = Convert.ToString(statistics_fields).Split(';').Select(s => s.Trim().Split(' ')).ToArray();
            int caseIndex = input.FindField(Convert.ToString(case_field));
            // A missing case field fails here, while the real tool's case field is optional and
            // then gives a single summary row.
            if (caseIndex < 0 || stats.Any(s => s.Length != 2 || input.FindField(s[0]) < 0)) throw new COMException("ERROR 000728: Field does not exist within table");
            List<IField> fields = new List<IField> { input.fields[caseIndex], Tools.Field("FREQUENCY", esriFieldType.esriFieldTypeInteger) };
            foreach (string[] s in stats)
                fields.Add(Tools.Field(s[1].ToUpperInvariant() + "_" + s[0], s[1].ToUpperInvariant() == "COUNT" ? esriFieldType.esriFieldTypeInteger : input.fields[input.FindField(s[0])].Type));
            Table output = Tools.NewTable(gp, Convert.ToString(out_table), fields);
            foreach (var group in oids.Select(o => input.records[o]).GroupBy(r => r[caseIndex]).OrderBy(g => g.Key))
            {
                List<object> values = new List<object> { group.Key, group.Count() };
                foreach (string[] s in stats)
                {
                    int index = input.FindField(s[0]);
                    if (s[1].ToUpperInvariant() == "FIRST") values.Add(group.First()[index]);
                    else if (s[1].ToUpperInvariant() == "COUNT") values.Add(group.Count(r => !(r[index] is DBNull)));
                    else throw new COMException("ERROR 000800: The statistic " + s[1] + " is not available in the stand-in");
                }
                Tools.AddRow(output, values.ToArray());
            }
            return new List<string> { Convert.ToString(out_table) };
        }
    }

    /// <summary>Each feature buffered by the distance; a negative distance shrinks polygons.</summary>
    public class Buffer : IGPProcess, IToolRun
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }
        public object buffer_distance_or_field { get; set; }
        public string ToolName { get { return "Buffer"; } }

        List<string> IToolRun.Run(Gp gp)
        {
            List<Nts.Geometry> shapes;
            List<int> oids;
            Tools.Features(in_features, out shapes, out oids);
            // Only the first word of the distance is used, so a linear unit is dropped rather than
            // converted, and a field name fails to parse; the real tool accepts both.
            double distance = Tools.Number(buffer_distance_or_field);
            FeatureClass output = Tools.NewFeatureClass(gp, Convert.ToString(out_feature_class), esriGeometryType.esriGeometryPolygon);
            // Buffers carry no attributes here, unlike the real tool, which keeps the input
            // feature's attributes on each buffer.
            foreach (Nts.Geometry shape in shapes.Select(s => s.Buffer(distance)).Where(s => !s.IsEmpty))
                Tools.AddFeature(output, shape);
            return new List<string> { Convert.ToString(out_feature_class) };
        }
    }
}

namespace ESRI.ArcGIS.CartographyTools
{
    using ESRI.ArcGIS.Geoprocessing;
    using Gp = ESRI.ArcGIS.Geoprocessor.Geoprocessor;

    /// <summary>Its parameters only: the add-in never runs it, and running it fails like a failed tool.</summary>
    public class DropRepresentation : IGPProcess, IToolRun
    {
        public object in_features { get; set; }
        public object representation { get; set; }
        public string ToolName { get { return "DropRepresentation"; } }
        List<string> IToolRun.Run(Gp gp) { throw new COMException("ERROR 999999: DropRepresentation is not available in the stand-in"); }
    }
}
