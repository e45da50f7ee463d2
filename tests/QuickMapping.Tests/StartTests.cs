/*
 * Checks how the add-in starts and how several forms behave. The configuration test compares
 * Config.esriaddinx with the add-in's metadata properties, its button ids and its Button
 * subclasses, and confirms the hook passed to Startup reaches ArcMap.Document. Other tests run
 * three buttons with the AGSDESKTOPJAVA variable unset or set to a folder, run the river form on
 * shapefile, point and geodatabase layers, and build scale groups from the scales typed into a
 * grid.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using QuickMapping.Internal;
using Xunit;

namespace QuickMapping.Tests
{
    /// <summary>The start, the trial check, river tapering and scale groups.</summary>
    public class StartTests
    {
        private static readonly Assembly AddIn = typeof(AddInStartupObject).Assembly;

        [Fact]
        public void ConfigBindsEveryButtonAndTheHookIsFound()
        {
            // The config file is read from the test output folder; its elements live in the
            // add-ins XML namespace, so every lookup adds ns.
            XNamespace ns = "http://schemas.esri.com/Desktop/AddIns";
            XElement config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.esriaddinx")).Root;
            Type thisAddIn = AddIn.GetType("QuickMapping.ThisAddIn");
            foreach (string meta in new[] { "Name", "AddInID", "Description", "Version", "Author", "Company", "Date" })
                Assert.Equal(thisAddIn.GetProperty(meta, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), config.Element(ns + meta).Value);
            // The nested IDs class exposes one static property per id; their values are the only
            // ids a button may use.
            var ids = AddIn.GetType("QuickMapping.ThisAddIn+IDs").GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Select(p => p.GetValue(null)).ToList();
            var buttons = config.Descendants(ns + "Button").ToList();
            Assert.Equal(10, buttons.Count);
            foreach (XElement b in buttons)
            {
                Assert.Contains((string)b.Attribute("id"), ids);
                Assert.True(typeof(ESRI.ArcGIS.Desktop.AddIns.Button).IsAssignableFrom(AddIn.GetType("QuickMapping." + (string)b.Attribute("class"))));
            }
            // BaseType counts only direct Button subclasses; equal to the 10 entries, every such
            // class has a button, and each entry was checked above to name one.
            Assert.Equal(AddIn.GetTypes().Count(t => t.BaseType == typeof(ESRI.ArcGIS.Desktop.AddIns.Button)), buttons.Count);

            // Touching Host.App runs Host's static constructor, so Startup has been called before
            // ArcMap.Document is read.
            Assert.NotNull(Host.App);
            object document = AddIn.GetType("QuickMapping.ArcMap").GetProperty("Document", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            Assert.Same(Host.App.Document, document);
        }

        [Fact]
        public void CheckedButtonsRefuseWithoutTheTrialFile()
        {
            using (Host host = new Host())
            {
                host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 10) });
                // The variable is saved and restored in finally so later tests see the machine's
                // own value, even if an assertion fails.
                string before = Environment.GetEnvironmentVariable("AGSDESKTOPJAVA");
                try
                {
                    foreach (string setting in new[] { null, @"C:\Program Files (x86)\ArcGIS\Desktop10.1\java" })
                    {
                        Environment.SetEnvironmentVariable("AGSDESKTOPJAVA", setting);
                        foreach (Type button in new[] { typeof(fourColorsBtn), typeof(pumpPoint), typeof(GroupLayers) })
                            Assert.ThrowsAny<Exception>(() => Host.Ui(() => ((ESRI.ArcGIS.SystemUI.ICommand)Activator.CreateInstance(button)).OnClick()));
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("AGSDESKTOPJAVA", before);
                }
                // No form is open afterwards, so no button opened one before throwing.
                Assert.Equal(0, Host.Ui(() => Application.OpenForms.Count));
            }
        }

        [Fact]
        public void RiversGetATaperedRepresentation()
        {
            using (Host host = new Host())
            {
                IFeatureLayer shapefile = host.AddLayer("river", "data", new[] { Host.Square(0, 0, 10) });
                // The shapefile's files are copied into hydro.gdb twice, as river and as
                // sde.gis.river, so the workspace can open both names.
                Directory.CreateDirectory(Path.Combine(host.Folder, "hydro.gdb"));
                File.Copy(Path.Combine(host.Folder, "data", "river.shp"), Path.Combine(host.Folder, "hydro.gdb", "river.shp"));
                File.Copy(Path.Combine(host.Folder, "data", "river.shx"), Path.Combine(host.Folder, "hydro.gdb", "river.shx"));
                File.Copy(Path.Combine(host.Folder, "data", "river.dbf"), Path.Combine(host.Folder, "hydro.gdb", "river.dbf"));
                foreach (string ext in new[] { ".shp", ".shx", ".dbf" })
                    File.Copy(Path.Combine(host.Folder, "data", "river" + ext), Path.Combine(host.Folder, "hydro.gdb", "sde.gis.river" + ext));
                IFeatureLayer wells = host.AddLayer("wells", "data", new[] { Host.Pt(5, 5) });
                IFeatureWorkspace gdb = (IFeatureWorkspace)new FileGDBWorkspaceFactoryClass().OpenFromFile(Path.Combine(host.Folder, "hydro.gdb"), 0);
                IFeatureLayer river = new FeatureLayerClass { Name = "river", FeatureClass = gdb.OpenFeatureClass("river") };
                Host.Map.AddLayer(river);

                Host.Click(Host.Open(new riverForm(Host.View, Host.Toc, shapefile)), "apply_btn");
                Host.Click(Host.Open(new riverForm(Host.View, Host.Toc, wells)), "apply_btn");
                // The shapefile layer draws the non-GDB message and the point layer draws the
                // no-layer-selected message; neither gets a representation class.
                Assert.Equal(new[] { "当前数据源不是GDB格式，请转到GDB格式再执行", "没有选中图层" }, host.Messages.ToArray());
                Assert.False(DataSourceFuns.HasRepClass(shapefile.FeatureClass));
                // For "sde.gis.river" the name is cut to the part after the last dot and "_Rep"
                // added: "river_Rep".
                Assert.Equal("river_Rep", DataSourceFuns.GetRepClassName(gdb.OpenFeatureClass("sde.gis.river")));

                Host.Click(Host.Open(new riverForm(Host.View, Host.Toc, river)), "apply_btn");
                IRepresentationRenderer renderer = (IRepresentationRenderer)((IGeoFeatureLayer)river).Renderer;
                Assert.Equal("river_Rep", renderer.RepresentationClass.Name);
                Assert.Equal(1, renderer.RepresentationClass.RepresentationRules.Count);
                // The geodatabase layer ends with one rule and every feature's RuleId set to 1,
                // while the shapefile layer's renderer is left alone.
                Assert.All(Host.Values(river.FeatureClass, "RuleId"), v => Assert.Equal(1, v));
                Assert.IsNotType<RepresentationRendererClass>(((IGeoFeatureLayer)shapefile).Renderer);
            }
        }

        [Fact]
        public void ScaleGroupsHoldCopiesOfTheLayers()
        {
            using (Host host = new Host())
            {
                IFeatureLayer parcels = host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 10) });
                IGroupLayer land = new GroupLayerClass { Name = "land" };
                host.AddLayer("lots", "data", new[] { Host.Square(0, 0, 5) }, land);
                Host.Map.AddLayer(land);
                groupLayerForm form = Host.Open(new groupLayerForm(Host.View));
                // Only "abc" draws a message; -10000 is accepted and later shows up as the 10000
                // group.
                foreach (string scale in new[] { "5000", "-10000", "abc", "2500" })
                {
                    Host.Set(form, "scale_txt", scale);
                    Host.Click(form, "addScale_btn");
                }
                Assert.Equal(new[] { "请输入正确的数字" }, host.Messages.ToArray());
                DataGridView grid = Host.Get<DataGridView>(form, "scale_gridview");
                // The grid now holds three scales and a blank row at index 3; applying with the
                // blank shows a format message and leaves the map unchanged, with parcels still at
                // index 1.
                Host.Ui(() => grid.Rows.Add(""));
                Host.Click(form, "apply");
                Assert.StartsWith("文本格式错误", host.Messages.Last());
                Assert.Same(parcels, Host.Map.get_Layer(1));
                Host.Ui(() => grid.Rows.RemoveAt(3));
                Host.Click(form, "apply");

                Assert.Equal(3, Host.Map.LayerCount);
                Assert.Equal(new[] { "2500", "5000", "10000" }, Enumerable.Range(0, 3).Select(i => Host.Map.get_Layer(i).Name).ToArray());
                // Read from the bottom group up: 10000 has maximum 5010, 5000 has 2510, 2500 has
                // 0. Each maximum is the next smaller scale plus 10, the smallest has none, and
                // only the largest also gets a minimum, 10000.
                Assert.Equal(new[] { 5010.0, 2510, 0 }, Enumerable.Range(0, 3).Select(i => Host.Map.get_Layer(2 - i).MaximumScale).ToArray());
                Assert.Equal(10000, Host.Map.get_Layer(2).MinimumScale);
                // Each group holds new copies in the map's old order: the land group at index 0,
                // then a parcels layer sharing the original feature class.
                for (int i = 0; i < 3; i++)
                {
                    IFeatureLayer copy = (IFeatureLayer)((ICompositeLayer)Host.Map.get_Layer(i)).get_Layer(1);
                    ICompositeLayer group = (ICompositeLayer)((ICompositeLayer)Host.Map.get_Layer(i)).get_Layer(0);
                    Assert.Equal("lots", group.get_Layer(0).Name);
                    Assert.NotSame(land, group);
                    Assert.NotSame(parcels, copy);
                    Assert.Same(parcels.FeatureClass, copy.FeatureClass);
                    Assert.Equal("parcels", copy.Name);
                }
            }
        }
    }
}
