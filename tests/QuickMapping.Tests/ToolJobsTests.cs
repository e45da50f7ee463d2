/*
 * Drives each tool form end to end through a shared Host: a test puts layers on the map, opens a
 * form bound to a layer, sets its controls and clicks its apply button. It then checks the layers,
 * fields, renderers and messages that the click left behind. Layer and Features are read-only
 * helpers used after the click: the first finds a layer by name anywhere in the map, and the
 * second lists every row of a layer. The last test asserts the exact order of refusal messages, so
 * the order of its clicks matters.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;
using Nts = NetTopologySuite.Geometries;

namespace QuickMapping.Tests
{
    /// <summary>The tool forms whose work the geoprocessor does.</summary>
    public class ToolJobsTests
    {
        /// <summary>
        /// Walks every layer of the map, including those nested in groups because the recursive
        /// flag is true, and returns the first exact-name match or null. Tests rely on the null to
        /// show that a temporary layer was removed.
        /// </summary>
        private static ILayer Layer(string name)
        {
            IEnumLayer layers = Host.Map.get_Layers(null, true);
            for (ILayer l = layers.Next(); l != null; l = layers.Next()) if (l.Name == name) return l;
            return null;
        }

        /// <summary>
        /// Reads all rows with no filter, through a non-recycling cursor. The list keeps every
        /// feature object, and a recycling cursor would hand back one reused object for every row.
        /// </summary>
        private static List<IFeature> Features(IFeatureLayer layer)
        {
            List<IFeature> list = new List<IFeature>();
            IFeatureCursor cursor = layer.Search(null, false);
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature()) list.Add(f);
            return list;
        }

        [Fact]
        public void InnerAndOuterLinesAreDrawn()
        {
            using (Host host = new Host())
            {
                // Two 10-unit squares share the edge at x = 10. The counts asserted below are the
                // result the tool is expected to give for this layout.
                IFeatureLayer parcels = host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 10), Host.Square(10, 0, 10) });
                GeneraLines form = Host.Open(new GeneraLines(Host.View, Host.Toc, parcels));
                Host.Click(form, "apply_btn");

                IGeoFeatureLayer inner = (IGeoFeatureLayer)Layer("parcels_neiLine");
                IGeoFeatureLayer outer = (IGeoFeatureLayer)Layer("parcels_waiLine");
                Assert.Equal(3, Features(inner).Count);
                Assert.Single(Features(outer));
                // Both renderers are cast to simple renderers with simple line symbols, so a
                // different renderer or symbol type fails the test with an invalid cast.
                ISimpleLineSymbol grey = (ISimpleLineSymbol)((ISimpleRenderer)inner.Renderer).Symbol;
                Assert.Equal(esriSimpleLineStyle.esriSLSDash, grey.Style);
                Assert.Equal(130, ((IRgbColor)grey.Color).Red);
                ISimpleLineSymbol green = (ISimpleLineSymbol)((ISimpleRenderer)outer.Renderer).Symbol;
                Assert.Equal(168, ((IRgbColor)green.Color).Green);
                Assert.Equal(3, green.Width);
                // The temporary layer must not remain on the map after the run.
                Assert.Null(Layer("parcels_waiTemp"));
            }
        }

        [Fact]
        public void TouchingPolygonsGetDifferentColours()
        {
            using (Host host = new Host())
            {
                // Four squares form a 2×2 block, so every pair touches, at least at the corner
                // point (10,10). That is why the test expects four distinct values.
                IFeatureLayer parcels = host.AddLayer("parcels", "data", new[] {
                    Host.Square(0, 0, 10), Host.Square(10, 0, 10), Host.Square(0, 10, 10), Host.Square(10, 10, 10) });
                FourColorForm form = Host.Open(new FourColorForm(Host.View, Host.Toc, parcels));
                Host.Click(form, "apply_btn");

                // Every row's color_t value is read and converted to int before the range and
                // distinctness checks.
                List<int> colours = Host.Values(parcels.FeatureClass, "color_t").Select(v => System.Convert.ToInt32(v)).ToList();
                Assert.All(colours, c => Assert.InRange(c, 1, 4));
                Assert.Equal(4, colours.Distinct().Count());
                IUniqueValueRenderer renderer = (IUniqueValueRenderer)((IGeoFeatureLayer)parcels).Renderer;
                Assert.Equal("color_t", renderer.get_Field(0));
                // A successful run must add no message.
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void PointLevelsReplaceThePointLayerWithScaleGroups()
        {
            using (Host host = new Host())
            {
                Host.Map.MapScale = 100000;
                List<Nts.Geometry> points = new List<Nts.Geometry>();
                // Twenty points in all: ten crowded along a diagonal about 1.41 apart, and ten
                // spread 20 units apart along y = 700.
                for (int i = 0; i < 10; i++) { points.Add(Host.Pt(100 + i, 100 + i)); points.Add(Host.Pt(900 + i * 20, 700)); }
                IFeatureLayer pts = host.AddLayer("pts", "data", points.ToArray());
                IFeatureLayer other = host.AddLayer("other", "data", new[] { Host.Pt(0, 0) });
                optimizePointsDisplayForm form = Host.Open(new optimizePointsDisplayForm(Host.View, Host.Toc, other));
                Host.Ui(() => Host.Get<System.Windows.Forms.ComboBox>(form, "Layers_com").SelectedIndex = 1);
                Host.Click(form, "apple_Btn");

                Assert.Empty(host.Messages);
                // The source layer must be gone from the top level of the map, replaced by a group
                // of the same name at index 0.
                Assert.DoesNotContain(pts, Enumerable.Range(0, Host.Map.LayerCount).Select(Host.Map.get_Layer));
                ICompositeLayer group = (ICompositeLayer)Host.Map.get_Layer(0);
                Assert.Equal("pts", ((ILayer)group).Name);
                Assert.Equal(4, group.Count);
                Assert.Equal(new[] { 100001.0, 50001, 25001, 12500 }, Enumerable.Range(0, 4).Select(i => group.get_Layer(i).MinimumScale).ToArray());
                // The first level shows only rows whose display_s1 is not -1.
                Assert.Equal("display_s1>-1", ((IFeatureLayerDefinition)group.get_Layer(0)).DefinitionExpression);
                List<int> level1 = Host.Values(pts.FeatureClass, "display_s1").Select(v => System.Convert.ToInt32(v)).ToList();
                // Level 1 holds both -1 for hidden points and 9 for shown ones. display_s3 must
                // also exist, with a field index above 0.
                Assert.Contains(-1, level1);
                Assert.True(pts.FeatureClass.FindField("display_s3") > 0);
                Assert.Contains(9, level1);
                Assert.Equal(-1, other.FeatureClass.FindField("display_s1"));
            }
        }

        [Fact]
        public void ThinningHidesPointsNearAKeptPoint()
        {
            using (Host host = new Host())
            {
                // With a distance of 5, the points at x = 0, 3, 6, 100, 200 and 204 must come down
                // to three, each pair more than 5 apart.
                IFeatureLayer pts = host.AddLayer("pts", "data", new[] { Host.Pt(0, 0), Host.Pt(3, 0), Host.Pt(6, 0), Host.Pt(100, 0), Host.Pt(200, 0), Host.Pt(204, 0) });
                int tables = ((ITableCollection)Host.Map).TableCount;
                PumpingForm form = Host.Open(new PumpingForm(Host.View, Host.Toc, pts));
                Host.Set(form, "distance_txt", "5");
                Host.Click(form, "Apply_btn");

                Assert.Equal("抽稀完成！", host.Messages.Last());
                // Hidden rows get weight_tmp = -99, and the layer's definition expression filters
                // them out. That is why Features returns only the kept points.
                Assert.Equal("weight_tmp<>-99", ((IFeatureLayerDefinition)pts).DefinitionExpression);
                List<IFeature> kept = Features(pts);
                Assert.Equal(3, kept.Count);
                foreach (IFeature a in kept)
                    foreach (IFeature b in kept.Where(b => b != a))
                        Assert.True(System.Math.Abs(((IPoint)a.Shape).X - ((IPoint)b.Shape).X) > 5);
                // The helper field weight_123 must not remain on the class.
                Assert.Equal(-1, pts.FeatureClass.FindField("weight_123"));
                Assert.Equal(tables, ((ITableCollection)Host.Map).TableCount);

                // FID 1 wins the group of FID 2 and drops FID 3, which must not then drop FID 10.
                List<Nts.Geometry> chain = Enumerable.Range(0, 11).Select(i => (Nts.Geometry)Host.Pt(1000 + i * 100, 0)).ToList();
                // The distances are 1–2 = 3, 2–3 = 4, 3–10 = 4.5, 2–10 = 8.5 and 1–10 = 11.5.
                // Point 10 is within 5 only of point 3, and every other point lies at 1000 or
                // beyond. The expected hidden set is therefore {2, 3}, with point 10 kept.
                chain[1] = Host.Pt(0, 0); chain[2] = Host.Pt(3, 0); chain[3] = Host.Pt(7, 0); chain[10] = Host.Pt(11.5, 0);
                IFeatureLayer line = host.AddLayer("chain", "data", chain.ToArray());
                form = Host.Open(new PumpingForm(Host.View, Host.Toc, line));
                Host.Set(form, "distance_txt", "5");
                Host.Click(form, "Apply_btn");
                // Rows are read by IDs 0 to 10, and the test checks which of them hold -99 in
                // weight_tmp.
                Assert.Equal(new[] { 2, 3 }, Enumerable.Range(0, 11).Where(i => System.Convert.ToInt32(line.FeatureClass.GetFeature(i).get_Value(line.FeatureClass.FindField("weight_tmp"))) == -99).ToArray());
            }
        }

        [Fact]
        public void RandomSymbolsFillTheShrunkPolygonsInTheSourceGroup()
        {
            using (Host host = new Host())
            {
                // Parcels is placed inside a group layer, and the group is added to the map. The
                // fill output is expected at index 0 of that same group.
                IGroupLayer group = new GroupLayerClass { Name = "land" };
                IFeatureLayer parcels = host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 1000) }, group);
                Host.Map.AddLayer(group);
                RamdomFillForm form = Host.Open(new RamdomFillForm(Host.View, Host.Toc, parcels));
                Host.Click(form, "selectSym_btn");
                Host.Click(form, "apply_btn");

                IGeoFeatureLayer fill = (IGeoFeatureLayer)((ICompositeLayer)group).get_Layer(0);
                Assert.StartsWith("parcels_填充_", fill.Name);
                List<IFeature> points = Features(fill);
                Assert.NotEmpty(points);
                // The square spans 0–1000, and every fill point must lie between 200 and 800 in X,
                // which is 200 in from each side.
                Assert.All(points, p => Assert.InRange(((IPoint)p.Shape).X, 200, 800));
                SimpleRendererClass renderer = (SimpleRendererClass)fill.Renderer;
                // The concrete renderer class is used to read the size settings the tool applies.
                Assert.Equal(40, renderer.MaxSize);
                Assert.Equal(2, renderer.SizeRendererFlags);
                Assert.IsAssignableFrom<ISimpleMarkerSymbol>(renderer.Symbol);
            }
        }

        [Fact]
        public void BuildingShadowsGoBesideTheSource()
        {
            using (Host host = new Host())
            {
                IFeatureLayer buildings = host.AddLayer("bldg", "data", new[] { Host.Square(0, 0, 10) });
                IFeatureLayer roads = host.AddLayer("roads", "data", new[] { Host.Square(50, 50, 10) });
                Host.Document.SelectedLayer = roads;
                // The form is opened on roads, which is also the selected layer, while combo index
                // 1 chooses the buildings layer as the source.
                BuilddingsForm form = Host.Open(new BuilddingsForm(Host.View, Host.Toc, roads));
                Host.Ui(() => Host.Get<System.Windows.Forms.ComboBox>(form, "Layers_com").SelectedIndex = 1);
                Host.Click(form, "apply_btn");

                // The shadow layer is expected at index 2, directly after buildings, which stays
                // at index 1.
                IFeatureLayer shadow = (IFeatureLayer)Host.Map.get_Layer(2);
                Assert.Equal("bldg_阴影", shadow.Name);
                Assert.Same(buildings, Host.Map.get_Layer(1));
                Assert.Equal(2, Features(shadow).Count);
                // The first vertex of each shadow must lie within 0–14 in X: the 0–10 square plus
                // up to 4 units of offset.
                Assert.All(Features(shadow), f => Assert.InRange(((IPointCollection)f.Shape).get_Point(0).X, 0, 14));
                // The output goes to a file geodatabase whose path ends in Builddings.gdb.
                Assert.EndsWith("Builddings.gdb", ((IDataset)shadow.FeatureClass).Workspace.PathName);
            }
        }

        [Fact]
        public void BadInputIsRefusedWithItsMessage()
        {
            using (Host host = new Host())
            {
                Host.Map.MapScale = 50000;
                IFeatureLayer pts = host.AddLayer("pts", "data", new[] { Host.Pt(0, 0), Host.Pt(10, 10) });
                IFeatureLayer parcels = host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 1000) });

                optimizePointsDisplayForm levels = Host.Open(new optimizePointsDisplayForm(Host.View, Host.Toc, pts));
                Host.Ui(() => Host.Get<System.Windows.Forms.ComboBox>(levels, "optLelvel_com").SelectedIndex = 4);
                Host.Click(levels, "apple_Btn");
                Host.Ui(() => Host.Get<System.Windows.Forms.ComboBox>(levels, "optLelvel_com").SelectedIndex = 0);
                Host.Set(levels, "cellSize_txt", "30");
                Host.Click(levels, "apple_Btn");
                Host.Set(levels, "cellSize_txt", "x");
                Host.Click(levels, "apple_Btn");

                // A form with no layer must refuse.
                Host.Click(Host.Open(new PumpingForm(Host.View, Host.Toc, null)), "Apply_btn");
                Host.Click(Host.Open(new RamdomFillForm(Host.View, Host.Toc, parcels)), "apply_btn");
                BuilddingsForm shadows = Host.Open(new BuilddingsForm(Host.View, Host.Toc, parcels));
                Host.Set(shadows, "X_txt", "east");
                Host.Click(shadows, "apply_btn");
                Host.Click(Host.Open(new BuilddingsForm(Host.View, Host.Toc, null)), "apply_btn");
                Host.Click(Host.Open(new GeneraLines(Host.View, Host.Toc, pts)), "apply_btn");
                Host.Click(Host.Open(new RamdomFillForm(Host.View, Host.Toc, pts)), "apply_btn");

                // Nine messages, one per refused click and in click order, so reordering the
                // clicks above breaks this assertion.
                Assert.Equal(new[] { "设置级别过大", "初始网格值设置太小", "输入错误！", "没有选中图层", "没有选中填充符号", "输入错误，请更正输入", "没有选择图层", "没有选中图层", "没有选中操作图层" }, host.Messages.ToArray());
                // The refused runs must leave no level field and no extra layer.
                Assert.Equal(-1, pts.FeatureClass.FindField("display_s1"));
                Assert.Equal(2, Host.Map.LayerCount);

                // A plain file is written at the work-folder path. The four-colour run must then
                // add exactly one more message, making ten, and leave its apply button enabled.
                System.IO.File.WriteAllText(@"C:\gisTemp", "a file where the work folder goes");
                FourColorForm colours = Host.Open(new FourColorForm(Host.View, Host.Toc, parcels));
                Host.Click(colours, "apply_btn");
                Assert.Equal(10, host.Messages.Count);
                Assert.True(Host.Get<System.Windows.Forms.Button>(colours, "apply_btn").Enabled);
            }
        }
    }
}
