// Stand-in for the host's data source libraries: the file geodatabase, in-memory and shapefile
// workspace factories. A folder's shapefiles are read with NetTopologySuite into in-memory
// feature classes; a "*.gdb" folder is a geodatabase whose shapefiles are its feature classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class FileGDBWorkspaceFactoryClass : WorkspaceFactory
    {
        public FileGDBWorkspaceFactoryClass() : base(esriWorkspaceType.esriLocalDatabaseWorkspace) { }
    }

    public class InMemoryWorkspaceFactoryClass : WorkspaceFactory
    {
        public InMemoryWorkspaceFactoryClass() : base(esriWorkspaceType.esriLocalDatabaseWorkspace) { }
    }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactoryClass : WorkspaceFactory
    {
        public ShapefileWorkspaceFactoryClass() : base(esriWorkspaceType.esriFileSystemWorkspace) { }
    }
}

namespace ESRI.ArcGIS.Geodatabase
{
    internal static class ShapefileLoader
    {
        /// <summary>Reads one shapefile into a feature class of the workspace.</summary>
        internal static FeatureClass Load(Workspace ws, string file)
        {
            using (var reader = Shapefile.OpenRead(file))
            {
                List<IField> fields = reader.Fields.Select(f => (IField)new FieldClass { Name = f.Name, Type = TypeOf(f) }).ToList();
                var features = new List<NetTopologySuite.Features.Feature>();
                while (reader.Read(out bool deleted, out NetTopologySuite.Features.Feature feature))
                    if (!deleted) features.Add(feature);
                // Z and M variants fall under their base type, and every other shape type,
                // MultiPatch included, becomes a polyline class here. ArcObjects opens a
                // multipatch shapefile as a multipatch feature class.
                esriGeometryType shapeType = reader.ShapeType.ToString().StartsWith("Point") ? esriGeometryType.esriGeometryPoint
                    : reader.ShapeType.ToString().StartsWith("Polygon") ? esriGeometryType.esriGeometryPolygon
                    : reader.ShapeType.ToString().StartsWith("MultiPoint") ? esriGeometryType.esriGeometryMultipoint
                    : esriGeometryType.esriGeometryPolyline;
                FeatureClass fc = ws.Add(new FeatureClass(ws, Path.GetFileNameWithoutExtension(file), shapeType, fields));
                foreach (var feature in features)
                {
                    object[] values = fc.NewValues();
                    values[fc.FindField("Shape")] = GeometryKit.Wrap(feature.Geometry);
                    foreach (IField f in fields)
                        values[fc.FindField(f.Name)] = feature.Attributes[f.Name];
                    fc.Insert(values);
                }
                return fc;
            }
        }

        private static esriFieldType TypeOf(NetTopologySuite.IO.Esri.Dbf.Fields.DbfField f)
        {
            switch (f.FieldType)
            {
                case DbfType.Character: return esriFieldType.esriFieldTypeString;
                case DbfType.Date: return esriFieldType.esriFieldTypeDate;
                case DbfType.Numeric: return f.NumericScale == 0 ? esriFieldType.esriFieldTypeInteger : esriFieldType.esriFieldTypeDouble;
                default: return esriFieldType.esriFieldTypeDouble;
            }
        }
    }
}
