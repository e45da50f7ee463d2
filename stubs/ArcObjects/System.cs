// Stand-in for the host's esriSystem, SystemUI and stdole libraries: UID, names, object copy,
// the host's command and extension hooks, and the OLE font. Only what the add-in calls.
using System;

namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
        void Generate();
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
        public void Generate() { Value = Guid.NewGuid().ToString("B").ToUpperInvariant(); }
    }

    public interface IName
    {
        object Open();
    }

    public interface IObjectCopy
    {
        object Copy(object pInObject);
    }

    /// <summary>Objects that the object copy duplicates with settings of their own.</summary>
    internal interface ICopyable
    {
        object CopyOf();
    }

    public class ObjectCopyClass : IObjectCopy
    {
        public object Copy(object pInObject)
        {
            return (pInObject as ICopyable)?.CopyOf();
        }
    }

    /// <summary>How the host starts an extension or add-in entry point.</summary>
    public interface IExtension
    {
        void Startup(ref object initializationData);
        void Shutdown();
    }
}

namespace ESRI.ArcGIS.SystemUI
{
    /// <summary>How the host presses a command button.</summary>
    public interface ICommand
    {
        void OnClick();
    }
}

namespace stdole
{
    public interface IFontDisp
    {
        string Name { get; set; }
    }

    public class StdFont : IFontDisp
    {
        public string Name { get; set; } = "Arial";
    }

    public class StdFontClass : StdFont
    {
    }
}
