// Stand-in for the host program (ArcMap): opens a folder's shapefiles as layers, starts the
// add-in through its startup object, binds the buttons named in Config.esriaddinx, presses the
// buttons given on the command line and prints the table of contents.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: ArcMap.exe DATA [--select LAYER] [--scale N] ID...");
            return 2;
        }
        MxApplication app = new MxApplication();
        MxDocument document = (MxDocument)app.Document;
        IMap map = document.FocusMap;
        AddLayers(map, new ShapefileWorkspaceFactoryClass(), args[0]);
        foreach (string gdb in Directory.GetDirectories(args[0], "*.gdb").OrderByDescending(d => d))
            AddLayers(map, new FileGDBWorkspaceFactoryClass(), gdb);

        string[] ids = args.Skip(1).ToArray();
        for (int i = 0; i < ids.Length - 1; i++)
        {
            if (ids[i] == "--select") document.SelectedLayer = Find(map, ids[i + 1]);
            if (ids[i] == "--scale") map.MapScale = double.Parse(ids[i + 1]);
        }
        ids = ids.Where((a, i) => !a.StartsWith("--") && (i == 0 || !ids[i - 1].StartsWith("--"))).ToArray();

        string folder = AppDomain.CurrentDomain.BaseDirectory;
        XNamespace ns = "http://schemas.esri.com/Desktop/AddIns";
        XElement addIn = XDocument.Load(Path.Combine(folder, "Config.esriaddinx")).Root.Element(ns + "AddIn");
        Assembly library = Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Attribute("library")));
        object hook = app;
        // Only the first type marked as the startup object is started, and its Shutdown is never
        // called when the run ends. ArcMap shuts its add-in extensions down when it closes.
        Type startup = library.GetTypes().First(t => t.GetCustomAttributes(typeof(ESRI.ArcGIS.Desktop.AddIns.StartupObjectAttribute), false).Any());
        ((ESRI.ArcGIS.esriSystem.IExtension)Activator.CreateInstance(startup)).Startup(ref hook);

        foreach (string id in ids)
        {
            XElement button = addIn.Descendants(ns + "Button").FirstOrDefault(b => (string)b.Attribute("id") == id);
            if (button == null)
            {
                Console.WriteLine("No button with id " + id);
                continue;
            }
            Console.WriteLine("Pressing " + (string)button.Attribute("caption") + " (" + id + ")");
            try
            {
                // In this stub each press makes a new instance of the button class and OnUpdate is
                // never called, so a button is pressed even where ArcMap would show it disabled.
                // ArcMap keeps one instance per button and calls OnUpdate to enable or disable it.
                Type type = library.GetType((string)addIn.Attribute("namespace") + "." + (string)button.Attribute("class"), true);
                ((ESRI.ArcGIS.SystemUI.ICommand)Activator.CreateInstance(type)).OnClick();
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred in the add-in " + id + ":" + Environment.NewLine + "  " + e.GetType().Name + ": " + e.Message);
            }
        }

        Console.WriteLine(map.Name);
        for (int i = 0; i < map.LayerCount; i++) Print(map.get_Layer(i), "  ");
        return 0;
    }

    private static void AddLayers(IMap map, IWorkspaceFactory factory, string folder)
    {
        IFeatureWorkspace ws = (IFeatureWorkspace)factory.OpenFromFile(folder, 0);
        foreach (string file in Directory.GetFiles(folder, "*.shp").OrderByDescending(f => f))
        {
            string name = Path.GetFileNameWithoutExtension(file);
            map.AddLayer(new FeatureLayerClass { Name = name, FeatureClass = ws.OpenFeatureClass(name) });
        }
    }

    private static ILayer Find(IMap map, string name)
    {
        IEnumLayer layers = map.get_Layers(null, true);
        for (ILayer l = layers.Next(); l != null; l = layers.Next())
            if (l.Name == name) return l;
        return null;
    }

    private static void Print(ILayer layer, string indent)
    {
        string line = indent + layer.Name;
        IGeoFeatureLayer feature = layer as IGeoFeatureLayer;
        if (feature != null)
            line += "  [" + feature.FeatureClass.FeatureCount(null) + " features, "
                + (feature.Renderer == null ? "no renderer" : feature.Renderer.GetType().Name.Replace("Class", "")) + "]";
        string definition = (layer as IFeatureLayerDefinition)?.DefinitionExpression;
        if (!string.IsNullOrEmpty(definition)) line += "  definition: " + definition;
        if (layer.MinimumScale != 0 || layer.MaximumScale != 0) line += "  scales: 1:" + layer.MinimumScale + " to 1:" + layer.MaximumScale;
        if (!layer.Visible) line += "  (hidden)";
        Console.WriteLine(line);
        ICompositeLayer group = layer as ICompositeLayer;
        if (group != null)
            for (int i = 0; i < group.Count; i++) Print(group.get_Layer(i), indent + "  ");
    }
}
