// Stand-in for the host's Geodatabase library: fields, tables and feature classes held in memory
// (OID field first, a Shape field in feature classes), cursors, where-clauses, spatial filters,
// workspaces found by path, edit sessions, table sorting and the representation extension.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0,
        esriFieldTypeInteger = 1,
        esriFieldTypeSingle = 2,
        esriFieldTypeDouble = 3,
        esriFieldTypeString = 4,
        esriFieldTypeDate = 5,
        esriFieldTypeOID = 6,
        esriFieldTypeGeometry = 7,
        esriFieldTypeBlob = 8
    }

    public enum esriWorkspaceType
    {
        esriFileSystemWorkspace = 0,
        esriLocalDatabaseWorkspace = 1,
        esriRemoteDatabaseWorkspace = 2
    }

    public enum esriSpatialRelEnum
    {
        esriSpatialRelUndefined = 0,
        esriSpatialRelIntersects = 1,
        esriSpatialRelEnvelopeIntersects = 2,
        esriSpatialRelIndexIntersects = 3
    }

    public interface IField
    {
        string Name { get; }
        esriFieldType Type { get; }
        string AliasName { get; }
        object DefaultValue { get; }
        bool IsNullable { get; }
        bool Editable { get; }
    }

    public interface IFieldEdit : IField
    {
        new string Name { get; set; }
        string Name_2 { set; }
        new esriFieldType Type { get; set; }
        esriFieldType Type_2 { set; }
        new string AliasName { get; set; }
        new object DefaultValue { get; set; }
        new bool IsNullable { get; set; }
        new bool Editable { get; set; }
    }

    public class FieldClass : IFieldEdit
    {
        public string Name { get; set; }
        public string Name_2 { set { Name = value; } }
        public esriFieldType Type { get; set; }
        public esriFieldType Type_2 { set { Type = value; } }
        public string AliasName { get; set; }
        public object DefaultValue { get; set; }
        public bool IsNullable { get; set; } = true;
        public bool Editable { get; set; } = true;

        internal FieldClass Clone() { return (FieldClass)MemberwiseClone(); }

        internal static FieldClass From(IField f)
        {
            return new FieldClass { Name = f.Name, Type = f.Type, AliasName = f.AliasName, DefaultValue = f.DefaultValue, IsNullable = f.IsNullable, Editable = f.Editable };
        }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
    }

    internal class FieldList : IFields
    {
        private readonly List<FieldClass> list;
        internal FieldList(List<FieldClass> list) { this.list = list; }
        public int FieldCount { get { return list.Count; } }
        public IField get_Field(int Index) { return list[Index]; }
        public int FindField(string Name) { return list.FindIndex(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)); }
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }

    public class QueryFilterClass : IQueryFilter
    {
        public string WhereClause { get; set; } = "";
    }

    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; } = esriSpatialRelEnum.esriSpatialRelIntersects;
    }

    public interface IRowBuffer
    {
        IFields Fields { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
    }

    public interface IRow : IRowBuffer
    {
        int OID { get; }
        void Store();
    }

    public interface IFeature : IRow
    {
        IGeometry Shape { get; set; }
    }

    public interface ICursor
    {
        IFields Fields { get; }
        IRow NextRow();
        object InsertRow(IRowBuffer buffer);
        void Flush();
    }

    public interface IFeatureCursor
    {
        IFields Fields { get; }
        IFeature NextFeature();
        void UpdateFeature(IFeature Feature);
        void Flush();
    }

    public interface IDataset
    {
        string Name { get; }
        IWorkspace Workspace { get; }
        void Delete();
    }

    public interface IDatasetEdit
    {
        bool IsBeingEdited();
    }

    public interface IGeoDataset
    {
        IEnvelope Extent { get; }
        ISpatialReference SpatialReference { get; }
    }

    public interface ITable
    {
        IFields Fields { get; }
        int FindField(string Name);
        void AddField(IField Field);
        ICursor Search(IQueryFilter QueryFilter, bool Recycling);
        ICursor Update(IQueryFilter QueryFilter, bool Recycling);
        ICursor Insert(bool useBuffering);
        IRowBuffer CreateRowBuffer();
        IRow GetRow(int OID);
        int RowCount(IQueryFilter QueryFilter);
        void DeleteSearchedRows(IQueryFilter QueryFilter);
    }

    public interface IFeatureClass
    {
        IFields Fields { get; }
        string OIDFieldName { get; }
        string AliasName { get; }
        string ShapeFieldName { get; }
        esriGeometryType ShapeType { get; }
        int FindField(string Name);
        void AddField(IField Field);
        void DeleteField(IField Field);
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
        IFeatureCursor Update(IQueryFilter filter, bool Recycling);
        IFeature GetFeature(int ID);
        IFeature CreateFeature();
        int FeatureCount(IQueryFilter QueryFilter);
    }

    /// <summary>Simple where-clauses: "field op value" with =, &lt;&gt;, &gt;, &lt;, &gt;=, &lt;=; empty means all.</summary>
    internal static class WhereClause
    {
        private static readonly Regex Pattern = new Regex(@"^\s*([A-Za-z_]\w*)\s*(<>|>=|<=|=|>|<)\s*(.+?)\s*$");

        internal static bool Matches(Table table, object[] record, string clause)
        {
            if (string.IsNullOrWhiteSpace(clause)) return true;
            // Only one field compared with one literal is understood. In "A = 1 AND B = 2" the
            // whole "1 AND B = 2" becomes the literal, and forms such as IN, LIKE or IS NULL
            // throw. ArcObjects passes the full SQL where-clause to the data source.
            Match m = Pattern.Match(clause);
            if (!m.Success) throw new COMException("An invalid SQL statement was used: " + clause);
            int index = table.FindField(m.Groups[1].Value);
            if (index < 0) throw new COMException("An invalid SQL statement was used: " + clause);
            object value = record[index];
            if (value == null || value is DBNull) return false;
            string literal = m.Groups[3].Value.Trim('\'', '"');
            int order;
            double number;
            if (!(value is string) && double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                order = Convert.ToDouble(value, CultureInfo.InvariantCulture).CompareTo(number);
            else
                order = string.CompareOrdinal(Convert.ToString(value, CultureInfo.InvariantCulture), literal);
            switch (m.Groups[2].Value)
            {
                case "=": return order == 0;
                case "<>": return order != 0;
                case ">": return order > 0;
                case "<": return order < 0;
                case ">=": return order >= 0;
                default: return order <= 0;
            }
        }
    }

    internal class Table : ITable, IDataset, IDatasetEdit
    {
        internal readonly List<FieldClass> fields = new List<FieldClass>();
        internal readonly SortedDictionary<int, object[]> records = new SortedDictionary<int, object[]>();
        internal readonly Workspace workspace;
        private int nextOid;

        internal Table(Workspace workspace, string name, IEnumerable<IField> template)
        {
            this.workspace = workspace;
            Name = name;
            nextOid = workspace.FirstOid;
            fields.Add(new FieldClass { Name = workspace.OidFieldName, Type = esriFieldType.esriFieldTypeOID, IsNullable = false, Editable = false });
            foreach (IField f in template ?? Enumerable.Empty<IField>())
                if (f.Type != esriFieldType.esriFieldTypeOID && FindField(f.Name) < 0) fields.Add(FieldClass.From(f));
        }

        public string Name { get; }
        public IWorkspace Workspace { get { return workspace; } }
        public IFields Fields { get { return new FieldList(fields); } }
        public string OIDFieldName { get { return fields[0].Name; } }
        public int FindField(string Name) { return Fields.FindField(Name); }
        public bool IsBeingEdited() { return workspace.IsBeingEdited(); }
        public void Delete() { workspace.Remove(this); }

        public void AddField(IField Field)
        {
            if (FindField(Field.Name) >= 0) throw new COMException("Field already exists: " + Field.Name);
            FieldClass f = FieldClass.From(Field);
            fields.Add(f);
            foreach (int oid in records.Keys.ToList())
                records[oid] = records[oid].Concat(new[] { Coerce(f, f.DefaultValue) }).ToArray();
        }

        public void DeleteField(IField Field)
        {
            int index = FindField(Field.Name);
            if (index <= 0) throw new COMException("Field not found: " + Field.Name);
            fields.RemoveAt(index);
            foreach (int oid in records.Keys.ToList())
                records[oid] = records[oid].Where((v, i) => i != index).ToArray();
        }

        internal static object Coerce(FieldClass f, object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            switch (f.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeOID: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeSingle: return Convert.ToSingle(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDouble: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeString: return Convert.ToString(value, CultureInfo.InvariantCulture);
                default: return value;
            }
        }

        internal object[] NewValues()
        {
            return fields.Select(f => Coerce(f, f.DefaultValue)).ToArray();
        }

        /// <summary>Adds a record and gives it the next OID.</summary>
        internal int Insert(object[] values)
        {
            int oid = nextOid++;
            object[] record = NewValues();
            for (int i = 1; i < record.Length && i < values.Length; i++) record[i] = Coerce(fields[i], values[i]);
            record[0] = oid;
            records[oid] = record;
            return oid;
        }

        internal void Write(int oid, object[] values)
        {
            object[] record;
            if (!records.TryGetValue(oid, out record)) throw new COMException("The row no longer exists: " + oid);
            for (int i = 1; i < record.Length && i < values.Length; i++) record[i] = values[i];
        }

        internal Row RowOf(int oid)
        {
            object[] record;
            if (!records.TryGetValue(oid, out record)) throw new COMException("A requested row object could not be located: " + oid);
            return new Row(this, (object[])record.Clone());
        }

        /// <summary>The OIDs that pass the filter and, when given, a layer's definition expression.</summary>
        internal List<int> Select(IQueryFilter filter, string definition = null)
        {
            string where = filter == null ? null : filter.WhereClause;
            ISpatialFilter spatial = filter as ISpatialFilter;
            NetTopologySuite.Geometries.Geometry area = spatial == null ? null : GeometryKit.Of(spatial.Geometry);
            int shapeIndex = FindField("Shape");
            return records.Where(r => WhereClause.Matches(this, r.Value, where) && WhereClause.Matches(this, r.Value, definition)
                    && (area == null || Touches(area, r.Value[shapeIndex] as IGeometry, spatial.SpatialRel)))
                .Select(r => r.Key).ToList();
        }

        private static bool Touches(NetTopologySuite.Geometries.Geometry area, IGeometry shape, esriSpatialRelEnum rel)
        {
            NetTopologySuite.Geometries.Geometry g = GeometryKit.Of(shape);
            if (g == null) return false;
            if (rel == esriSpatialRelEnum.esriSpatialRelIndexIntersects || rel == esriSpatialRelEnum.esriSpatialRelEnvelopeIntersects)
                return area.EnvelopeInternal.Intersects(g.EnvelopeInternal);
            return area.Intersects(g);
        }

        /// <summary>
        /// Recycling is ignored, so every NextRow gives a new copy of the record. A recycling
        /// ArcObjects cursor hands back the same row object each time, refilled, so a row kept from
        /// an earlier call changes there but not here.
        /// </summary>
        public ICursor Search(IQueryFilter QueryFilter, bool Recycling) { return new Cursor(this, Select(QueryFilter)); }
        public ICursor Update(IQueryFilter QueryFilter, bool Recycling) { return new Cursor(this, Select(QueryFilter)); }
        /// <summary>
        /// useBuffering is ignored and each InsertRow adds its record at once, so Flush has nothing
        /// to do. An ArcObjects buffering insert cursor may hold rows until Flush or until the
        /// cursor is released.
        /// </summary>
        public ICursor Insert(bool useBuffering) { return new Cursor(this, new List<int>()); }
        public IRowBuffer CreateRowBuffer() { return new Row(this, NewValues()) { IsBuffer = true }; }
        public IRow GetRow(int OID) { return RowOf(OID); }
        public int RowCount(IQueryFilter QueryFilter) { return Select(QueryFilter).Count; }
        public void DeleteSearchedRows(IQueryFilter QueryFilter) { foreach (int oid in Select(QueryFilter)) records.Remove(oid); }
    }

    internal class FeatureClass : Table, IFeatureClass, IGeoDataset
    {
        internal FeatureClass(Workspace workspace, string name, esriGeometryType shapeType, IEnumerable<IField> template)
            : base(workspace, name, new[] { new FieldClass { Name = "Shape", Type = esriFieldType.esriFieldTypeGeometry } }
                .Concat((template ?? Enumerable.Empty<IField>()).Where(f => f.Type != esriFieldType.esriFieldTypeGeometry)))
        {
            ShapeType = shapeType;
        }

        public esriGeometryType ShapeType { get; }
        public string ShapeFieldName { get { return "Shape"; } }
        public string AliasName { get { return Name; } }
        /// <summary>
        /// This is always null here. ArcObjects returns the spatial reference the feature class was
        /// created with.
        /// </summary>
        public ISpatialReference SpatialReference { get { return null; } }

        internal IEnumerable<NetTopologySuite.Geometries.Geometry> Shapes(IEnumerable<int> oids)
        {
            int shapeIndex = FindField("Shape");
            return oids.Select(oid => GeometryKit.Of(records[oid][shapeIndex] as IGeometry)).Where(g => g != null && !g.IsEmpty);
        }

        public IEnvelope Extent
        {
            get
            {
                NetTopologySuite.Geometries.Envelope env = new NetTopologySuite.Geometries.Envelope();
                foreach (var g in Shapes(records.Keys)) env.ExpandToInclude(g.EnvelopeInternal);
                IEnvelope result = new EnvelopeClass();
                if (!env.IsNull) result.PutCoords(env.MinX, env.MinY, env.MaxX, env.MaxY);
                return result;
            }
        }

        IFeatureCursor IFeatureClass.Search(IQueryFilter filter, bool Recycling) { return new Cursor(this, Select(filter)); }
        IFeatureCursor IFeatureClass.Update(IQueryFilter filter, bool Recycling) { return new Cursor(this, Select(filter)); }
        public IFeature GetFeature(int ID) { return RowOf(ID); }
        public IFeature CreateFeature() { return RowOf(Insert(NewValues())); }
        public int FeatureCount(IQueryFilter QueryFilter) { return Select(QueryFilter).Count; }
    }

    /// <summary>A row or feature: a copy of the record's values that Store writes back.</summary>
    internal class Row : IFeature
    {
        private readonly Table table;
        private readonly object[] values;
        internal bool IsBuffer;

        internal Row(Table table, object[] values) { this.table = table; this.values = values; }
        internal object[] Values { get { return values; } }

        public IFields Fields { get { return table.Fields; } }
        public int OID { get { return IsBuffer ? -1 : (int)values[0]; } }
        public object get_Value(int Index) { return values[Index]; }
        public void set_Value(int Index, object Value) { values[Index] = Table.Coerce(table.fields[Index], Value); }

        public IGeometry Shape
        {
            get { return values[table.FindField("Shape")] as IGeometry; }
            set { set_Value(table.FindField("Shape"), value); }
        }

        public void Store()
        {
            if (IsBuffer) { values[0] = table.Insert(values); IsBuffer = false; }
            else table.Write(OID, values);
        }
    }

    internal class Cursor : ICursor, IFeatureCursor
    {
        private readonly Table table;
        private readonly List<int> oids;
        private int position = -1;

        internal Cursor(Table table, List<int> oids) { this.table = table; this.oids = oids; }

        public IFields Fields { get { return table.Fields; } }

        public IRow NextRow()
        {
            while (++position < oids.Count)
                if (table.records.ContainsKey(oids[position])) return table.RowOf(oids[position]);
            return null;
        }

        public IFeature NextFeature() { return (IFeature)NextRow(); }
        public void UpdateFeature(IFeature Feature) { Feature.Store(); }
        public object InsertRow(IRowBuffer buffer) { return table.Insert(((Row)buffer).Values); }
        public void Flush() { }
    }

    public interface ITableSort
    {
        ITable Table { get; set; }
        string Fields { get; set; }
        ICursor Cursor { get; set; }
        void set_Ascending(string Field, bool Ascending);
        void Sort(object TrackCancel);
        ICursor Rows { get; }
    }

    public class TableSortClass : ITableSort
    {
        private readonly Dictionary<string, bool> ascending = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private List<IRow> sorted;

        public ITable Table { get; set; }
        public string Fields { get; set; }
        public ICursor Cursor { get; set; }
        public void set_Ascending(string Field, bool Ascending) { ascending[Field] = Ascending; }

        public void Sort(object TrackCancel)
        {
            ICursor source = Cursor ?? Table.Search(null, false);
            List<IRow> rows = new List<IRow>();
            for (IRow r = source.NextRow(); r != null; r = source.NextRow()) rows.Add(r);
            IOrderedEnumerable<IRow> order = null;
            foreach (string name in Fields.Split(',').Select(f => f.Trim()))
            {
                int index = Table.FindField(name);
                bool up = !ascending.ContainsKey(name) || ascending[name];
                Func<IRow, object> key = r => r.get_Value(index);
                order = order == null ? (up ? rows.OrderBy(key) : rows.OrderByDescending(key))
                    : (up ? order.ThenBy(key) : order.ThenByDescending(key));
            }
            sorted = order == null ? rows : order.ToList();
        }

        public ICursor Rows
        {
            get { return new Cursor((Table)Table, sorted.Select(r => r.OID).ToList()); }
        }
    }

    public interface IWorkspace
    {
        IWorkspaceFactory WorkspaceFactory { get; }
        string PathName { get; }
        void ExecuteSQL(string sqlStmt);
    }

    public interface IWorkspaceEdit
    {
        bool IsBeingEdited();
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        void StartEditOperation();
        void StopEditOperation();
    }

    public interface IFeatureWorkspace
    {
        ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword);
        ITable OpenTable(string Name);
        IFeatureClass OpenFeatureClass(string Name);
    }

    public interface IWorkspaceFactory
    {
        esriWorkspaceType WorkspaceType { get; }
        IWorkspace OpenFromFile(string fileName, int hWnd);
        IWorkspaceName Create(string parentDirectory, string Name, object ConnectionProperties, int hWnd);
    }

    public interface IWorkspaceExtension
    {
    }

    public interface IWorkspaceExtensionManager
    {
        IWorkspaceExtension FindExtension(UID extensionCLSID);
    }

    public interface IWorkspaceName
    {
        string PathName { get; set; }
        string WorkspaceFactoryProgID { get; set; }
    }

    public interface IDatasetName
    {
        string Name { get; set; }
        IWorkspaceName WorkspaceName { get; set; }
    }

    public class WorkspaceName : IWorkspaceName, IName
    {
        public string PathName { get; set; }
        public string WorkspaceFactoryProgID { get; set; }
        public object Open() { return Workspaces.Open(PathName); }
    }

    public class WorkspaceNameClass : WorkspaceName
    {
    }

    public class TableName : IDatasetName, IName
    {
        public string Name { get; set; }
        public IWorkspaceName WorkspaceName { get; set; }
        public object Open() { return ((IFeatureWorkspace)((IName)WorkspaceName).Open()).OpenTable(Name); }
    }

    public class TableNameClass : TableName
    {
    }

    /// <summary>The workspace factory of one kind of workspace.</summary>
    public class WorkspaceFactory : IWorkspaceFactory
    {
        internal WorkspaceFactory(esriWorkspaceType type) { WorkspaceType = type; }
        public esriWorkspaceType WorkspaceType { get; }
        /// <summary>
        /// The factory's own kind plays no part here. A path ending in .gdb opens as a geodatabase
        /// and any other existing folder as a shapefile folder, whichever factory is asked. In
        /// ArcObjects each factory opens only its own kind of workspace.
        /// </summary>
        public IWorkspace OpenFromFile(string fileName, int hWnd) { return Workspaces.Open(fileName); }

        public IWorkspaceName Create(string parentDirectory, string Name, object ConnectionProperties, int hWnd)
        {
            string path = Workspaces.Join(parentDirectory, Name);
            // The new workspace is only registered for this process and no folder is made, so
            // nothing of it remains on disk. An ArcObjects file geodatabase factory writes the new
            // .gdb folder to disk.
            Workspaces.Create(path, WorkspaceType);
            return new WorkspaceNameClass { PathName = path };
        }
    }

    /// <summary>Every workspace the session has opened or created, keyed on its normalised path.</summary>
    internal static class Workspaces
    {
        private static readonly Dictionary<string, Workspace> all = new Dictionary<string, Workspace>();

        internal static string Key(string path)
        {
            return System.IO.Path.GetFullPath(path.TrimEnd('\\', '/')).Replace('/', '\\').TrimEnd('\\').ToLowerInvariant();
        }

        internal static string Join(string folder, string name) { return folder.TrimEnd('\\', '/') + "\\" + name; }

        internal static esriWorkspaceType TypeOf(string path)
        {
            return Key(path).EndsWith(".gdb") ? esriWorkspaceType.esriLocalDatabaseWorkspace : esriWorkspaceType.esriFileSystemWorkspace;
        }

        internal static Workspace Find(string path)
        {
            Workspace ws;
            return all.TryGetValue(Key(path), out ws) ? ws : null;
        }

        /// <summary>Forgets the workspace and removes its folder.</summary>
        internal static void Delete(Workspace ws)
        {
            all.Remove(Key(ws.PathName));
            if (System.IO.Directory.Exists(ws.PathName)) System.IO.Directory.Delete(ws.PathName, true);
        }

        internal static Workspace Create(string path, esriWorkspaceType type)
        {
            Workspace ws = new Workspace(path, type);
            all[Key(path)] = ws;
            return ws;
        }

        /// <summary>An open workspace, or the folder on disk.</summary>
        internal static Workspace Open(string path)
        {
            Workspace ws = Find(path);
            if (ws != null) return ws;
            if (!System.IO.Directory.Exists(path)) throw new COMException("The workspace could not be opened: " + path);
            return Create(path, TypeOf(path));
        }

        /// <summary>The workspace an output path names, made when it is new.</summary>
        internal static Workspace ForOutput(string path)
        {
            return Find(path) ?? (System.IO.Directory.Exists(path) ? Open(path) : Create(path, TypeOf(path)));
        }
    }

    internal class Workspace : IWorkspace, IWorkspaceEdit, IFeatureWorkspace, IWorkspaceExtensionManager, IDataset
    {
        internal const string RepresentationExtensionId = "{FD05270A-8E0B-4823-9DEE-F149347C32B6}";
        internal readonly Dictionary<string, Table> datasets = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
        private readonly esriWorkspaceType type;
        private bool editing;
        private RepresentationWorkspaceExtension representations;

        internal Workspace(string path, esriWorkspaceType type) { PathName = path; this.type = type; }

        public string PathName { get; }
        public string Name { get { return PathName.Split('\\', '/').Last(); } }
        IWorkspace IDataset.Workspace { get { return this; } }
        public IWorkspaceFactory WorkspaceFactory { get { return new WorkspaceFactory(type); } }
        internal string OidFieldName { get { return type == esriWorkspaceType.esriFileSystemWorkspace ? "FID" : "OBJECTID"; } }
        internal int FirstOid { get { return type == esriWorkspaceType.esriFileSystemWorkspace ? 0 : 1; } }

        internal T Add<T>(T table) where T : Table { datasets[table.Name] = table; return table; }
        internal void Remove(Table table) { datasets.Remove(table.Name); }

        public ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword)
        {
            List<IField> template = Enumerable.Range(0, Fields.FieldCount).Select(i => Fields.get_Field(i)).ToList();
            // The new table lives only in this process's memory. In a file geodatabase or
            // shapefile workspace, ArcObjects writes it to disk, where it outlives the process.
            return Add(new Table(this, Name, template));
        }

        public ITable OpenTable(string Name)
        {
            Table t;
            string file = System.IO.Path.Combine(PathName, Name + ".shp");
            // A shapefile is read on its first open and then kept in memory, so edits never reach
            // the file and later changes to the file are not seen. ArcObjects reads and writes the
            // shapefile on disk.
            if (!datasets.TryGetValue(Name, out t) && System.IO.File.Exists(file)) t = ShapefileLoader.Load(this, file);
            if (t == null) throw new COMException("The table was not found: " + Name);
            return t;
        }

        public IFeatureClass OpenFeatureClass(string Name)
        {
            FeatureClass fc = OpenTable(Name) as FeatureClass;
            if (fc == null) throw new COMException("The feature class was not found: " + Name);
            return fc;
        }

        private static readonly Regex Update = new Regex(@"^\s*update\s+(\w+)\s+set\s+(\w+)\s*=\s*(.+?)(?:\s+where\s+(.+?))?\s*$", RegexOptions.IgnoreCase);

        /// <summary>Runs "update T set F=V [where ...]".</summary>
        public void ExecuteSQL(string sqlStmt)
        {
            // Only a single "update ... set ... = ..." with one assignment is understood, and any
            // other statement throws. ArcObjects hands the statement to the underlying database,
            // which accepts other kinds of SQL too.
            Match m = Update.Match(sqlStmt);
            if (!m.Success) throw new COMException("An invalid SQL statement was used: " + sqlStmt);
            Table t = (Table)OpenTable(m.Groups[1].Value);
            int index = t.FindField(m.Groups[2].Value);
            if (index < 0) throw new COMException("An invalid SQL statement was used: " + sqlStmt);
            object value = Table.Coerce(t.fields[index], m.Groups[3].Value.Trim('\''));
            foreach (int oid in t.Select(new QueryFilterClass { WhereClause = m.Groups[4].Value }))
                t.records[oid][index] = value;
        }

        public void Delete() { Workspaces.Delete(this); }
        public bool IsBeingEdited() { return editing; }
        public void StartEditing(bool withUndoRedo) { editing = true; }
        /// <summary>
        /// Edits go into the records as they are made, so stopping with saveEdits false keeps them.
        /// ArcObjects discards the session's unsaved edits in that case.
        /// </summary>
        public void StopEditing(bool saveEdits) { editing = false; }
        /// <summary>
        /// Edit operations group nothing here and there is no undo. In ArcObjects each operation
        /// becomes one undoable step when the session was started with undo.
        /// </summary>
        public void StartEditOperation() { }
        public void StopEditOperation() { }

        public IWorkspaceExtension FindExtension(UID extensionCLSID)
        {
            if (type == esriWorkspaceType.esriFileSystemWorkspace || !string.Equals(Convert.ToString(extensionCLSID.Value), RepresentationExtensionId, StringComparison.OrdinalIgnoreCase))
                return null;
            return representations ?? (representations = new RepresentationWorkspaceExtension());
        }
    }

    public interface IRepresentationRule
    {
        void InsertLayer(int index, IBasicSymbol symbol);
    }

    public interface IRepresentationRules
    {
        int Add(IRepresentationRule rule);
        IRepresentationRule get_Rule(int ID);
        int Count { get; }
    }

    public interface IRepresentationClass
    {
        string Name { get; }
        IFeatureClass FeatureClass { get; }
        int RuleIDFieldIndex { get; }
        IRepresentationRules RepresentationRules { get; }
        IGraphicAttributes GraphicAttributes { get; }
    }

    public interface IRepresentationWorkspaceExtension
    {
        bool get_FeatureClassHasRepresentations(IFeatureClass FeatureClass);
        IRepresentationClass CreateRepresentationClass(IFeatureClass FeatureClass, string Name, string RuleIDFieldName, string OverrideFieldName, bool RequireShapeOverride, IRepresentationRules Rules, IGraphicAttributes GraphicAttributes);
        IRepresentationClass OpenRepresentationClass(string Name);
    }

    public class RepresentationRuleClass : IRepresentationRule
    {
        private readonly List<IBasicSymbol> layers = new List<IBasicSymbol>();
        public void InsertLayer(int index, IBasicSymbol symbol) { layers.Insert(index, symbol); }
    }

    /// <summary>Rules keyed on their ID, the first rule added getting ID 1.</summary>
    public class RepresentationRulesClass : IRepresentationRules
    {
        private readonly SortedDictionary<int, IRepresentationRule> rules = new SortedDictionary<int, IRepresentationRule>();

        public int Add(IRepresentationRule rule)
        {
            int id = rules.Count == 0 ? 1 : rules.Keys.Max() + 1;
            rules[id] = rule;
            return id;
        }

        public IRepresentationRule get_Rule(int ID)
        {
            IRepresentationRule rule;
            return rules.TryGetValue(ID, out rule) ? rule : null;
        }

        public int Count { get { return rules.Count; } }
    }

    internal class RepresentationClass : IRepresentationClass
    {
        internal string RuleField;
        public string Name { get; internal set; }
        public IFeatureClass FeatureClass { get; internal set; }
        public int RuleIDFieldIndex { get { return FeatureClass.FindField(RuleField); } }
        public IRepresentationRules RepresentationRules { get; internal set; }
        public IGraphicAttributes GraphicAttributes { get; internal set; }
    }

    internal class RepresentationWorkspaceExtension : IWorkspaceExtension, IRepresentationWorkspaceExtension
    {
        private readonly Dictionary<string, RepresentationClass> classes = new Dictionary<string, RepresentationClass>(StringComparer.OrdinalIgnoreCase);

        public bool get_FeatureClassHasRepresentations(IFeatureClass FeatureClass)
        {
            return classes.Values.Any(c => c.FeatureClass == FeatureClass);
        }

        /// <summary>Adds the rule and override fields to the feature class and keeps the new class.</summary>
        public IRepresentationClass CreateRepresentationClass(IFeatureClass FeatureClass, string Name, string RuleIDFieldName, string OverrideFieldName, bool RequireShapeOverride, IRepresentationRules Rules, IGraphicAttributes GraphicAttributes)
        {
            if (classes.ContainsKey(Name)) throw new COMException("The representation class already exists: " + Name);
            FeatureClass.AddField(new FieldClass { Name = RuleIDFieldName, Type = esriFieldType.esriFieldTypeInteger });
            FeatureClass.AddField(new FieldClass { Name = OverrideFieldName, Type = esriFieldType.esriFieldTypeBlob });
            RepresentationClass rep = new RepresentationClass { Name = Name, FeatureClass = FeatureClass, RuleField = RuleIDFieldName, RepresentationRules = Rules, GraphicAttributes = GraphicAttributes ?? new GraphicAttributeValues() };
            classes[Name] = rep;
            return rep;
        }

        public IRepresentationClass OpenRepresentationClass(string Name)
        {
            RepresentationClass rep;
            if (!classes.TryGetValue(Name, out rep)) throw new COMException("The representation class was not found: " + Name);
            return rep;
        }
    }
}
