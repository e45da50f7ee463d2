// Stand-in for the host's Carto library: layers, group layers and the map (which is also the
// active view), renderers, label properties and label engines. They hold what is set on them;
// refresh calls change nothing. Export output is drawn by the Output stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        double MinimumScale { get; set; }
        double MaximumScale { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling);
    }

    public interface IFeatureLayerDefinition
    {
        string DefinitionExpression { get; set; }
    }

    public interface IFeatureRenderer
    {
    }

    public interface IAnnotateLayerProperties
    {
    }

    public interface IAnnotateLayerPropertiesCollection
    {
        void Clear();
        void Add(IAnnotateLayerProperties item);
        int Count { get; }
        IAnnotateLayerProperties get_Properties(int index);
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
        IAnnotateLayerPropertiesCollection AnnotationProperties { get; }
        bool DisplayAnnotation { get; set; }
    }

    public interface ICompositeLayer
    {
        int Count { get; }
        ILayer get_Layer(int Index);
    }

    public interface IGroupLayer : ILayer
    {
        void Add(ILayer Layer);
        bool Expanded { get; set; }
    }

    public interface IEnumLayer
    {
        ILayer Next();
    }

    public interface IAnnotateMap
    {
        string Name { get; }
    }

    public interface IMap
    {
        string Name { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        IEnumLayer get_Layers(UID uid, bool recursive);
        void AddLayer(ILayer Layer);
        void DeleteLayer(ILayer Layer);
        void ClearLayers();
        void MoveLayer(ILayer Layer, int toIndex);
        double MapScale { get; set; }
        IAnnotateMap AnnotationEngine { get; set; }
    }

    public interface IActiveView
    {
        IMap FocusMap { get; }
        void Refresh();
        tagRECT ExportFrame { get; }
        void Output(int hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope VisibleBounds, object TrackCancel);
    }

    public interface IMapLayers
    {
        void InsertLayerInGroup(IGroupLayer pGroup, ILayer pLayer, bool unspacedLayer, int Index);
    }

    public interface ITableCollection
    {
        void AddTable(ITable Table);
        void RemoveTable(ITable Table);
        int TableCount { get; }
    }

    internal class AnnotateLayerPropertiesCollection : List<IAnnotateLayerProperties>, IAnnotateLayerPropertiesCollection
    {
        public IAnnotateLayerProperties get_Properties(int index) { return this[index]; }
    }

    public class FeatureLayerClass : IGeoFeatureLayer, IFeatureLayerDefinition, ICopyable
    {
        private AnnotateLayerPropertiesCollection labels = new AnnotateLayerPropertiesCollection();

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public IFeatureClass FeatureClass { get; set; }
        public IFeatureRenderer Renderer { get; set; } = new SimpleRendererClass();
        public IAnnotateLayerPropertiesCollection AnnotationProperties { get { return labels; } }
        public bool DisplayAnnotation { get; set; }
        public string DefinitionExpression { get; set; } = "";

        /// <summary>The features that pass the filter and the definition expression.</summary>
        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling)
        {
            FeatureClass fc = (FeatureClass)FeatureClass;
            return new Cursor(fc, fc.Select(QueryFilter, DefinitionExpression));
        }

        public object CopyOf()
        {
            FeatureLayerClass copy = (FeatureLayerClass)MemberwiseClone();
            copy.Renderer = (Renderer as ICopyable)?.CopyOf() as IFeatureRenderer ?? Renderer;
            copy.labels = new AnnotateLayerPropertiesCollection();
            copy.labels.AddRange(labels);
            return copy;
        }
    }

    public class GroupLayerClass : IGroupLayer, ICompositeLayer, ICopyable
    {
        internal readonly List<ILayer> layers = new List<ILayer>();
        public string Name { get; set; } = "New Group Layer";
        public bool Visible { get; set; } = true;
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public bool Expanded { get; set; } = true;
        public void Add(ILayer Layer) { layers.Add(Layer); }
        public int Count { get { return layers.Count; } }
        public ILayer get_Layer(int Index) { return layers[Index]; }

        public object CopyOf()
        {
            GroupLayerClass copy = new GroupLayerClass { Name = Name, Visible = Visible, MinimumScale = MinimumScale, MaximumScale = MaximumScale, Expanded = Expanded };
            foreach (ILayer layer in layers) copy.Add(new ObjectCopyClass().Copy(layer) as ILayer);
            return copy;
        }
    }

    internal class LayerEnumerator : IEnumLayer
    {
        private readonly List<ILayer> layers;
        private int position = -1;
        internal LayerEnumerator(List<ILayer> layers) { this.layers = layers; }
        public ILayer Next() { return ++position < layers.Count ? layers[position] : null; }
    }

    /// <summary>The label engine a new map has.</summary>
    internal class StandardAnnotateMap : IAnnotateMap
    {
        public string Name { get { return "ESRI Standard Label Engine"; } }
    }

    public class MaplexAnnotateMapClass : IAnnotateMap
    {
        public string Name { get { return "ESRI Maplex Label Engine"; } }
    }

    /// <summary>The map, which is also the data view that shows it.</summary>
    public class Map : IMap, IActiveView, IMapLayers, ITableCollection
    {
        private readonly List<ILayer> layers = new List<ILayer>();
        private readonly List<ITable> tables = new List<ITable>();

        public string Name { get; set; } = "Layers";
        /// <summary>
        /// MapScale is only a stored number here, zero until set, and setting it moves nothing. In
        /// ArcObjects, setting it zooms the view and reading it gives the scale of the current
        /// extent.
        /// </summary>
        public double MapScale { get; set; }
        public IAnnotateMap AnnotationEngine { get; set; } = new StandardAnnotateMap();
        public IMap FocusMap { get { return this; } }
        public int LayerCount { get { return layers.Count; } }
        public ILayer get_Layer(int Index) { return layers[Index]; }
        public void AddLayer(ILayer Layer) { layers.Insert(0, Layer); }
        public void ClearLayers() { layers.Clear(); }
        /// <summary>
        /// Nothing is redrawn here, whereas in ArcObjects Refresh redraws the whole active view.
        /// </summary>
        public void Refresh() { }

        public void DeleteLayer(ILayer Layer)
        {
            if (!layers.Remove(Layer))
                foreach (GroupLayerClass g in Groups(layers)) g.layers.Remove(Layer);
        }

        public void MoveLayer(ILayer Layer, int toIndex)
        {
            layers.Remove(Layer);
            layers.Insert(Math.Max(0, Math.Min(toIndex, layers.Count)), Layer);
        }

        private static IEnumerable<GroupLayerClass> Groups(IEnumerable<ILayer> from)
        {
            foreach (GroupLayerClass g in from.OfType<GroupLayerClass>())
            {
                yield return g;
                foreach (GroupLayerClass inner in Groups(g.layers)) yield return inner;
            }
        }

        /// <summary>The layers depth-first, groups before their members.</summary>
        public IEnumLayer get_Layers(UID uid, bool recursive)
        {
            // The UID argument is ignored in this stub, so every layer is returned. In ArcObjects
            // a UID restricts the result to layers that implement the interface it names, and only
            // a null UID returns all layers.
            List<ILayer> all = new List<ILayer>();
            Action<IEnumerable<ILayer>> walk = null;
            walk = list =>
            {
                foreach (ILayer l in list)
                {
                    all.Add(l);
                    if (recursive && l is GroupLayerClass) walk(((GroupLayerClass)l).layers);
                }
            };
            walk(layers);
            return new LayerEnumerator(all);
        }

        public void InsertLayerInGroup(IGroupLayer pGroup, ILayer pLayer, bool unspacedLayer, int Index)
        {
            List<ILayer> members = ((GroupLayerClass)pGroup).layers;
            members.Insert(Math.Max(0, Math.Min(Index, members.Count)), pLayer);
        }

        public void AddTable(ITable Table) { tables.Add(Table); }
        public void RemoveTable(ITable Table) { tables.Remove(Table); }
        public int TableCount { get { return tables.Count; } }

        /// <summary>
        /// This is always an 800 by 600 pixel frame here. In ArcObjects it is the pixel frame of
        /// the view's display, so it follows the window's size.
        /// </summary>
        public tagRECT ExportFrame { get { return new tagRECT { left = 0, top = 0, right = 800, bottom = 600 }; } }

        public void Output(int hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope VisibleBounds, object TrackCancel)
        {
            // Dpi, VisibleBounds and TrackCancel are ignored and the map's layer list is handed to
            // the drawing code as it is. ArcObjects draws the view at the given resolution for the
            // given map extent.
            ESRI.ArcGIS.Output.ExportDevice.Draw(hDC, layers, pixelBounds);
        }
    }

    public class SimpleRendererClass : ISimpleRenderer, ISizeRenderer, IFeatureRenderer, ICopyable
    {
        public ISymbol Symbol { get; set; }
        public int SizeRendererFlags { get; set; }
        public double MinSize { get; private set; }
        public double MaxSize { get; private set; }
        public void SetSizeRendererRandomRange(double minSize, double maxSize) { MinSize = minSize; MaxSize = maxSize; }
        public object CopyOf() { return MemberwiseClone(); }
    }

    public interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
    }

    public interface ISizeRenderer
    {
        void SetSizeRendererRandomRange(double minSize, double maxSize);
        int SizeRendererFlags { get; set; }
    }

    public interface IUniqueValueRenderer
    {
        int FieldCount { get; set; }
        string get_Field(int Index);
        void set_Field(int Index, string Field);
        ISymbol DefaultSymbol { get; set; }
        void AddValue(string Value, string Heading, ISymbol Symbol);
    }

    public class UniqueValueRenderer : IUniqueValueRenderer, IFeatureRenderer, ICopyable
    {
        private string[] fieldNames = new string[0];
        private Dictionary<string, ISymbol> symbols = new Dictionary<string, ISymbol>();

        public int FieldCount
        {
            get { return fieldNames.Length; }
            set { Array.Resize(ref fieldNames, value); }
        }

        public string get_Field(int Index) { return fieldNames[Index]; }
        public void set_Field(int Index, string Field) { fieldNames[Index] = Field; }
        public ISymbol DefaultSymbol { get; set; }
        /// <summary>
        /// Heading is dropped here. In ArcObjects the heading groups values under it in the table
        /// of contents and legend.
        /// </summary>
        public void AddValue(string Value, string Heading, ISymbol Symbol) { symbols[Value] = Symbol; }

        public object CopyOf()
        {
            UniqueValueRenderer copy = (UniqueValueRenderer)MemberwiseClone();
            copy.fieldNames = (string[])fieldNames.Clone();
            copy.symbols = new Dictionary<string, ISymbol>(symbols);
            return copy;
        }
    }

    public interface IRepresentationRenderer
    {
        IRepresentationClass RepresentationClass { get; set; }
    }

    public class RepresentationRendererClass : IRepresentationRenderer, IFeatureRenderer, ICopyable
    {
        public IRepresentationClass RepresentationClass { get; set; }
        public object CopyOf() { return MemberwiseClone(); }
    }

    public enum esriOverposterPointPlacementMethod
    {
        esriAroundPoint = 0,
        esriOnTopPoint = 1
    }

    public interface IBasicOverposterLayerProperties
    {
        esriOverposterPointPlacementMethod PointPlacementMethod { get; set; }
        bool PointPlacementOnTop { get; set; }
    }

    public class BasicOverposterLayerPropertiesClass : IBasicOverposterLayerProperties, IOverposterLayerProperties
    {
        public esriOverposterPointPlacementMethod PointPlacementMethod { get; set; }
        public bool PointPlacementOnTop { get; set; }
    }

    public interface IOverposterLayerProperties
    {
    }

    public interface IMaplexLabelStackingProperties
    {
        int MaximumNumberOfCharsPerLine { get; set; }
    }

    public class MaplexLabelStackingPropertiesClass : IMaplexLabelStackingProperties
    {
        public int MaximumNumberOfCharsPerLine { get; set; } = 24;
    }

    public interface IMaplexOverposterLayerProperties
    {
        bool CanStackLabel { get; set; }
        IMaplexLabelStackingProperties LabelStackingProperties { get; set; }
    }

    public class MaplexOverposterLayerPropertiesClass : IMaplexOverposterLayerProperties, IOverposterLayerProperties
    {
        public bool CanStackLabel { get; set; }
        public IMaplexLabelStackingProperties LabelStackingProperties { get; set; } = new MaplexLabelStackingPropertiesClass();
    }

    public interface ILabelEngineLayerProperties2
    {
        string Expression { get; set; }
        ITextSymbol Symbol { get; set; }
        IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; set; }
        IOverposterLayerProperties OverposterLayerProperties { get; set; }
    }

    public class LabelEngineLayerPropertiesClass : ILabelEngineLayerProperties2, IAnnotateLayerProperties
    {
        public string Expression { get; set; } = "[Name]";
        public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
        public IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; set; } = new BasicOverposterLayerPropertiesClass();
        public IOverposterLayerProperties OverposterLayerProperties { get; set; }
    }
}
