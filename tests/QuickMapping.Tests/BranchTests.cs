/*
 * Runs the forms on feature classes opened through the file geodatabase workspace factory rather
 * than as shapefiles, and on a layer inside a group. GdbLayer builds such a class through the
 * shared Host: it writes a shapefile, removes the layer that step added, copies the shapefile's
 * files into a "data.gdb" folder and reopens them there, so the class reports OBJECTID as its id
 * field. The first test runs the four-colour, river and thinning forms in turn and applies the
 * river form twice. The second test checks where a shadow layer lands in its group and which
 * workspace holds it.
 */
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using Xunit;

namespace QuickMapping.Tests
{
    /// <summary>The branches the jobs rest on beside their usual path: geodatabase sources and repeated runs.</summary>
    public class BranchTests
    {
        private static IFeatureLayer GdbLayer(Host host, string name, NetTopologySuite.Geometries.Geometry[] shapes)
        {
            host.AddLayer(name, "source", shapes);
            // The map puts each new layer on top, so index 0 is the shapefile layer just added;
            // removing it leaves only the geodatabase layer added below.
            Host.Map.DeleteLayer(Host.Map.get_Layer(0));
            string gdb = Path.Combine(host.Folder, "data.gdb");
            Directory.CreateDirectory(gdb);
            // The three files AddLayer wrote keep their name, so OpenFeatureClass(name) in the
            // geodatabase folder finds them.
            foreach (string ext in new[] { ".shp", ".shx", ".dbf" })
                File.Copy(Path.Combine(host.Folder, "source", name + ext), Path.Combine(gdb, name + ext));
            IFeatureWorkspace ws = (IFeatureWorkspace)new FileGDBWorkspaceFactoryClass().OpenFromFile(gdb, 0);
            IFeatureLayer layer = new FeatureLayerClass { Name = name, FeatureClass = ws.OpenFeatureClass(name) };
            Host.Map.AddLayer(layer);
            return layer;
        }

        [Fact]
        public void GeodatabaseSourcesUseTheirOwnIdsAndRepeatedRunsReuseWhatExists()
        {
            using (Host host = new Host())
            {
                // The squares span x 0-10, 10-20 and 20-30, so the first and second share an edge
                // and so do the second and third; only those neighbour pairs must differ, and the
                // first and third may match.
                IFeatureLayer parcels = GdbLayer(host, "parcels", new[] { Host.Square(0, 0, 10), Host.Square(10, 0, 10), Host.Square(20, 0, 10) });
                Assert.Equal("OBJECTID", parcels.FeatureClass.OIDFieldName);
                Host.Click(Host.Open(new FourColorForm(Host.View, Host.Toc, parcels)), "apply_btn");
                int[] colours = Host.Values(parcels.FeatureClass, "color_t").Select(v => System.Convert.ToInt32(v)).ToArray();
                Assert.NotEqual(colours[0], colours[1]);
                Assert.NotEqual(colours[1], colours[2]);

                // Applying the river form a second time must reuse the representation class made
                // the first time (Assert.Same) and leave every feature's RuleId at 1.
                riverForm river = Host.Open(new riverForm(Host.View, Host.Toc, parcels));
                Host.Click(river, "apply_btn");
                IRepresentationClass first = ((IRepresentationRenderer)((IGeoFeatureLayer)parcels).Renderer).RepresentationClass;
                Host.Click(river, "apply_btn");
                Assert.Same(first, ((IRepresentationRenderer)((IGeoFeatureLayer)parcels).Renderer).RepresentationClass);
                Assert.All(Host.Values(parcels.FeatureClass, "RuleId"), v => Assert.Equal(1, v));

                // Three points share the origin and one lies 50 away; after thinning with a
                // distance of -10, exactly two features have weight_tmp other than -99.
                IFeatureLayer points = GdbLayer(host, "pts", new[] { Host.Pt(0, 0), Host.Pt(0, 0), Host.Pt(0, 0), Host.Pt(50, 0) });
                PumpingForm thinning = Host.Open(new PumpingForm(Host.View, Host.Toc, points));
                Host.Set(thinning, "distance_txt", "-10");
                Host.Click(thinning, "Apply_btn");
                Assert.Equal(2, points.FeatureClass.FeatureCount(new QueryFilterClass { WhereClause = "weight_tmp<>-99" }));
                // Take(Count - 1) allows at most the last message, so no earlier step, including
                // the negative distance, may show one; with no messages Take(-1) is empty and the
                // check passes.
                Assert.Empty(host.Messages.Take(host.Messages.Count - 1));
            }
        }

        [Fact]
        public void ShadowsBesideAGeodatabaseFolderAndInsideTheSourceGroup()
        {
            using (Host host = new Host())
            {
                // The group holds roads then bldg; the shadow must go between them, inside the
                // group rather than at the map's top level.
                IGroupLayer group = new GroupLayerClass { Name = "city" };
                host.AddLayer("roads", "data", new[] { Host.Square(50, 50, 10) }, group);
                IFeatureLayer buildings = host.AddLayer("bldg", "data", new[] { Host.Square(0, 0, 10) }, group);
                Host.Map.AddLayer(group);
                Host.Document.SelectedLayer = buildings;
                BuilddingsForm form = Host.Open(new BuilddingsForm(Host.View, Host.Toc, buildings));
                Host.Set(form, "savePath_txt", @"C:\GISTemp\other.gdb\");
                Host.Click(form, "apply_btn");

                ICompositeLayer members = (ICompositeLayer)group;
                Assert.Equal(new[] { "roads", "bldg_阴影", "bldg" }, Enumerable.Range(0, members.Count).Select(i => members.get_Layer(i).Name).ToArray());
                // The path typed names other.gdb, yet the shadow's workspace must be
                // Builddings.gdb in the same parent folder.
                Assert.EndsWith(@"C:\GISTemp\Builddings.gdb", ((IDataset)((IFeatureLayer)members.get_Layer(1)).FeatureClass).Workspace.PathName);
            }
        }
    }
}
