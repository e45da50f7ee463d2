// Stand-in for the host application (ArcMap): the add-in base classes, the application, its
// document, the active view and the table of contents. The application implements the host's
// application interfaces so that an add-in finds it as its hook.
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    public abstract class Button : ESRI.ArcGIS.SystemUI.ICommand
    {
        protected virtual void OnClick() { }
        protected virtual void OnUpdate() { }
        void ESRI.ArcGIS.SystemUI.ICommand.OnClick() { OnClick(); }
    }

    public abstract class AddInEntryPoint : ESRI.ArcGIS.esriSystem.IExtension
    {
        protected virtual bool Initialize(object hook) { return true; }
        protected virtual void Shutdown() { }
        void ESRI.ArcGIS.esriSystem.IExtension.Startup(ref object initializationData) { Initialize(initializationData); }
        void ESRI.ArcGIS.esriSystem.IExtension.Shutdown() { Shutdown(); }
    }
}

namespace ESRI.ArcGIS.Framework
{
    public interface IDocument
    {
    }

    public interface IApplication
    {
        IDocument Document { get; }
    }

    public interface IDockableWindowManager
    {
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
    }

    public interface IDocumentEvents_Event
    {
    }

    public interface IContentsView
    {
        void Refresh(object Item);
    }

    public interface IMxDocument : IDocument
    {
        IActiveView ActivatedView { get; }
        IContentsView CurrentContentsView { get; }
        ILayer SelectedLayer { get; }
        IMap FocusMap { get; }
    }

    internal class TocView : IContentsView
    {
        public void Refresh(object Item) { }
    }

    public class MxDocument : IMxDocument, IDocumentEvents_Event
    {
        private readonly Map map = new Map();
        private readonly TocView toc = new TocView();
        public IActiveView ActivatedView { get { return map; } }
        public IContentsView CurrentContentsView { get { return toc; } }
        public ILayer SelectedLayer { get; set; }
        public IMap FocusMap { get { return map; } }
    }

    /// <summary>The running application; the geoprocessor adds its outputs to this one's map.</summary>
    public class MxApplication : IApplication, IMxApplication
    {
        public MxApplication() { Current = this; }
        public static MxApplication Current { get; private set; }
        public IDocument Document { get; } = new MxDocument();
    }
}
