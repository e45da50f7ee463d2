// Stand-in for the host's Display and DisplayUI libraries: colours, symbols, representation
// symbols and effects, which hold what is set on them. The symbol selector answers OK with the
// symbol it was given; style-gallery previews draw nothing.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public interface IColor
    {
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
    }

    public interface ISymbol
    {
    }

    public interface IMarkerSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
    }

    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0,
        esriSMSSquare = 1,
        esriSMSCross = 2,
        esriSMSX = 3,
        esriSMSDiamond = 4
    }

    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
    }

    public interface ICharacterMarkerSymbol : IMarkerSymbol
    {
        stdole.IFontDisp Font { get; set; }
        int CharacterIndex { get; set; }
    }

    public interface IMultiLayerMarkerSymbol : IMarkerSymbol
    {
        void AddLayer(IMarkerSymbol MarkerLayer);
    }

    public enum esriSimpleLineStyle
    {
        esriSLSSolid = 0,
        esriSLSDash = 1,
        esriSLSDot = 2
    }

    public interface ILineSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    public interface IFillSymbol : ISymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
    }

    public interface ITextSymbol : ISymbol
    {
        IColor Color { get; set; }
        stdole.IFontDisp Font { get; set; }
        double Size { get; set; }
    }

    public class SimpleMarkerSymbolClass : ISimpleMarkerSymbol
    {
        public IColor Color { get; set; }
        public double Size { get; set; } = 8;
        public esriSimpleMarkerStyle Style { get; set; }
    }

    public class CharacterMarkerSymbolClass : ICharacterMarkerSymbol
    {
        public IColor Color { get; set; }
        public double Size { get; set; } = 8;
        public stdole.IFontDisp Font { get; set; }
        public int CharacterIndex { get; set; }
    }

    public class MultiLayerMarkerSymbolClass : IMultiLayerMarkerSymbol
    {
        private readonly List<IMarkerSymbol> layers = new List<IMarkerSymbol>();
        /// <summary>
        /// Color and Size are stored on their own here and never reach the added layers. In
        /// ArcObjects they act on the symbol's layers, and setting Size scales them all.
        /// </summary>
        public IColor Color { get; set; }
        public double Size { get; set; }
        public void AddLayer(IMarkerSymbol MarkerLayer) { layers.Add(MarkerLayer); }
    }

    public class SimpleLineSymbol : ISimpleLineSymbol
    {
        public IColor Color { get; set; }
        public double Width { get; set; } = 1;
        public esriSimpleLineStyle Style { get; set; }
    }

    public class SimpleLineSymbolClass : SimpleLineSymbol
    {
    }

    public class SimpleFillSymbol : ISimpleFillSymbol
    {
        public IColor Color { get; set; }
        public ILineSymbol Outline { get; set; }
    }

    public class SimpleFillSymbolClass : SimpleFillSymbol
    {
    }

    public class TextSymbolClass : ITextSymbol
    {
        public IColor Color { get; set; }
        public stdole.IFontDisp Font { get; set; }
        public double Size { get; set; } = 8;
    }

    public interface IGraphicAttributes
    {
        object get_Value(int attrId);
        void set_Value(int attrId, object val);
    }

    public interface IGraphicAttributes2 : IGraphicAttributes
    {
    }

    /// <summary>Attribute values by id, as the representation symbols and effects hold them.</summary>
    public class GraphicAttributeValues : IGraphicAttributes2
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();
        public object get_Value(int attrId) { object v; return values.TryGetValue(attrId, out v) ? v : null; }
        public void set_Value(int attrId, object val) { values[attrId] = val; }
    }

    public interface IFillPattern
    {
    }

    public interface IBasicSymbol
    {
    }

    public interface IBasicFillSymbol : IBasicSymbol
    {
        IFillPattern FillPattern { get; set; }
    }

    public interface IGeometricEffect
    {
    }

    public interface IGeometricEffects
    {
        void Add(IGeometricEffect effect);
    }

    public class SolidColorPatternClass : GraphicAttributeValues, IFillPattern
    {
    }

    public class GeometricEffectTaperedPolygonClass : GraphicAttributeValues, IGeometricEffect
    {
    }

    public class GeometricEffectSmoothClass : GraphicAttributeValues, IGeometricEffect
    {
    }

    public class BasicFillSymbolClass : IBasicFillSymbol, IGeometricEffects
    {
        private readonly List<IGeometricEffect> effects = new List<IGeometricEffect>();
        public IFillPattern FillPattern { get; set; }
        public void Add(IGeometricEffect effect) { effects.Add(effect); }
    }

    public interface IStyleGalleryClass
    {
        void Preview(object item, int hDC, ref tagRECT rectangle);
    }
}

namespace ESRI.ArcGIS.DisplayUI
{
    using ESRI.ArcGIS.Display;

    public class MarkerSymbolStyleGalleryClassClass : IStyleGalleryClass
    {
        /// <summary>
        /// This draws nothing, where ArcObjects draws the item's preview into the device context
        /// within the rectangle.
        /// </summary>
        public void Preview(object item, int hDC, ref tagRECT rectangle) { }
    }

    public interface ISymbolSelector
    {
        bool AddSymbol(ISymbol sym);
        bool SelectSymbol(int hWnd);
        ISymbol GetSymbolAt(int index);
    }

    public class SymbolSelectorClass : ISymbolSelector
    {
        private readonly List<ISymbol> symbols = new List<ISymbol>();
        public bool AddSymbol(ISymbol sym) { symbols.Add(sym); return true; }
        /// <summary>
        /// No dialog is shown, and this answers true whenever at least one symbol was added.
        /// ArcObjects shows the modal symbol selector and returns false when the user cancels.
        /// </summary>
        public bool SelectSymbol(int hWnd) { return symbols.Count > 0; }
        public ISymbol GetSymbolAt(int index) { return symbols[index]; }
    }
}
