/*
 * Shared fixture that runs test code on one UI thread and gives each test an empty map and a
 * folder of its own. The static constructor starts an STA thread that owns a hidden control, a
 * message loop and a 30 ms timer; Ui marshals delegates onto that thread through the control, and
 * the timer records and closes any message box a form opens. Each Host instance makes a fresh
 * temporary folder the current directory, clears the recorded messages, the map and the selected
 * layer, and Dispose undoes this. Because the application, map, message list and current directory
 * are process-wide, the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuickMapping.Tests
{
    /// <summary>
    /// The one helper the form tests share: runs each test on one UI thread in a temporary working
    /// directory, closes every message box a form shows (answering OK) and records its text, and
    /// holds the stand-in application, started once through AddInStartupObject as the host does.
    /// </summary>
    public sealed class Host : IDisposable
    {
        /// <summary>
        /// Invoke on this control runs a delegate on the thread that created its handle.
        /// </summary>
        private static readonly Control marshal;
        /// <summary>
        /// Written by the timer on the UI thread and read by the test thread, so every access takes
        /// the lock.
        /// </summary>
        private static readonly List<string> shown = new List<string>();
        /// <summary>
        /// One application for all tests; its map and document outlive each test, which is why the
        /// constructor clears them.
        /// </summary>
        public static readonly MxApplication App = new MxApplication();
        private readonly string previous = Directory.GetCurrentDirectory();

        static Host()
        {
            // The wait keeps marshal from being read before its handle exists and the timer is
            // running.
            ManualResetEvent ready = new ManualResetEvent(false);
            Control created = null;
            Thread thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                // Reading Handle creates the window handle on this thread; Invoke needs one and
                // targets the thread that made it.
                IntPtr handle = created.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
                timer.Tick += (s, e) => CloseMessageBoxes();
                timer.Start();
                ready.Set();
                // Run with no form keeps the loop going for the life of the process; IsBackground
                // lets the process exit without it ending.
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = created;
            // Startup takes its argument by ref, hence the local; the add-in receives App here,
            // which StartTests checks through ArcMap.Document.
            object hook = App;
            ((ESRI.ArcGIS.esriSystem.IExtension)new QuickMapping.Internal.AddInStartupObject()).Startup(ref hook);
        }

        public Host()
        {
            // A new GUID per test keeps one test's files from clashing with another's, and making
            // it the current directory sends relative paths there.
            Folder = Path.Combine(Path.GetTempPath(), "qm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Directory.SetCurrentDirectory(Folder);
            lock (shown) shown.Clear();
            Map.ClearLayers();
            Document.SelectedLayer = null;
        }

        public string Folder { get; }
        public static MxDocument Document { get { return (MxDocument)App.Document; } }
        public static IMap Map { get { return Document.FocusMap; } }
        public static IActiveView View { get { return Document.ActivatedView; } }
        public static IContentsView Toc { get { return Document.CurrentContentsView; } }

        /// <summary>
        /// Returns a copy taken under the lock, so the caller can enumerate it while the timer
        /// keeps adding.
        /// </summary>
        public List<string> Messages { get { lock (shown) return shown.ToList(); } }

        private static void CloseMessageBoxes()
        {
            // A message box is recognised by its type name and its text read from the private
            // msgbox_text field; ToList is needed because closing a form removes it from OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                lock (shown) shown.Add(text);
                f.DialogResult = DialogResult.OK;
                f.Close();
            }
        }

        /// <summary>Runs the action on the UI thread and rethrows what it threw.</summary>
        public static T Ui<T>(Func<T> action)
        {
            T result = default(T);
            Exception error = null;
            // Invoke blocks until the delegate finishes; the exception is caught inside and
            // rethrown here with ExceptionDispatchInfo, so the test sees the original exception
            // and its stack trace.
            marshal.Invoke((MethodInvoker)(() => { try { result = action(); } catch (Exception e) { error = e; } }));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        public static void Ui(Action action) { Ui(() => { action(); return 0; }); }

        /// <summary>Shows the form (its Load runs) as the button's ShowDialog would.</summary>
        public static T Open<T>(T form) where T : Form { Ui(() => form.Show()); return form; }

        public static T Get<T>(Form form, string name)
        {
            // Reads a private field by name on the calling thread; an unknown name makes GetField
            // return null and the cast step throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Set(Form form, string textBox, string text) { Ui(() => Get<TextBox>(form, textBox).Text = text); }

        public static void Click(Form form, string button) { Ui(() => Get<Button>(form, button).PerformClick()); }

        /// <summary>Writes a shapefile into the folder and returns it as a layer of the map.</summary>
        public IFeatureLayer AddLayer(string name, string folder, Geometry[] shapes, IGroupLayer group = null)
        {
            string dir = Path.Combine(Folder, folder);
            Directory.CreateDirectory(dir);
            // Each feature gets a NAME of "f" plus its index, so shapes[0] is "f0"; tests filter
            // on these values.
            Shapefile.WriteAllFeatures(shapes.Select((g, i) => new Feature(g, new AttributesTable { { "NAME", "f" + i } })), Path.Combine(dir, name + ".shp"));
            IFeatureWorkspace ws = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(dir, 0);
            IFeatureLayer layer = new FeatureLayerClass { Name = name, FeatureClass = ws.OpenFeatureClass(name) };
            // Without a group the layer goes on top of the map; with one, group.Add places it
            // after the group's earlier members.
            if (group == null) Map.AddLayer(layer); else group.Add(layer);
            return layer;
        }

        public static Polygon Square(double x, double y, double size)
        {
            // The first corner is repeated at the end to close the ring.
            return new GeometryFactory().CreatePolygon(new[] { new Coordinate(x, y), new Coordinate(x + size, y), new Coordinate(x + size, y + size), new Coordinate(x, y + size), new Coordinate(x, y) });
        }

        public static Point Pt(double x, double y) { return new GeometryFactory().CreatePoint(new Coordinate(x, y)); }

        public static List<object> Values(IFeatureClass fc, string field)
        {
            List<object> values = new List<object>();
            // A null filter returns every row; values come back in cursor order.
            IFeatureCursor cursor = fc.Search(null, false);
            for (ESRI.ArcGIS.Geodatabase.IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature()) values.Add(f.get_Value(fc.FindField(field)));
            return values;
        }

        public void Dispose()
        {
            // Forms a test left open are closed on the UI thread so none carries into the next
            // test.
            Ui(() => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); });
            Directory.SetCurrentDirectory(previous);
            // An IOException while deleting, such as a file still held open, is ignored and the
            // folder stays.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
