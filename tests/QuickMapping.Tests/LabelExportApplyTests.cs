/*
 * Tests three forms through their buttons: label stacking on one layer, export of each top-level
 * layer to its own image, and copying a renderer or definition query onto other layers that share
 * the source's name. Each test first drives a refused input and checks the exact message recorded
 * by Host, then the accepted input and the map state it leaves.
 */
using System.Drawing;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using Xunit;

namespace QuickMapping.Tests
{
    /// <summary>Label stacking, image export and "apply to layers".</summary>
    public class LabelExportApplyTests
    {
        [Fact]
        public void LabelsAreStackedWithTheChosenField()
        {
            using (Host host = new Host())
            {
                IFeatureLayer parcels = host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 10) });
                LabelStackForm form = Host.Open(new LabelStackForm(Host.View, Host.Toc, parcels));
                // The combo box is changed on the UI thread because setting SelectedItem raises
                // its events there.
                Host.Ui(() => Host.Get<System.Windows.Forms.ComboBox>(form, "Fields_com").SelectedItem = "NAME");
                Host.Set(form, "chars_txt", "x");
                Host.Click(form, "apply_btn");
                // The first apply with "x" must show only the invalid-value message; the second,
                // with 3, does the work.
                Assert.Equal(new[] { "请输入正确的数值" }, host.Messages.ToArray());
                Host.Set(form, "chars_txt", "3");
                Host.Click(form, "apply_btn");

                Assert.IsType<MaplexAnnotateMapClass>(Host.Map.AnnotationEngine);
                IGeoFeatureLayer layer = (IGeoFeatureLayer)parcels;
                Assert.True(layer.DisplayAnnotation);
                Assert.Equal(1, layer.AnnotationProperties.Count);
                ILabelEngineLayerProperties2 label = (ILabelEngineLayerProperties2)layer.AnnotationProperties.get_Properties(0);
                Assert.Equal("[NAME]", label.Expression);
                // The stacking settings sit on the label class's Maplex placement properties, with
                // at most 3 characters per line.
                IMaplexOverposterLayerProperties stacking = (IMaplexOverposterLayerProperties)label.OverposterLayerProperties;
                Assert.True(stacking.CanStackLabel);
                Assert.Equal(3, stacking.LabelStackingProperties.MaximumNumberOfCharsPerLine);
            }
        }

        [Fact]
        public void EachTopLevelLayerIsExportedAlone()
        {
            using (Host host = new Host())
            {
                IFeatureLayer left = host.AddLayer("left", "data", new[] { Host.Square(0, 0, 10) });
                IFeatureLayer right = host.AddLayer("right", "data", new[] { Host.Square(20, 0, 10) });
                right.Visible = false;
                exportAllForm form = Host.Open(new exportAllForm());
                // Resolution 0 is refused before the output path is set, so its message comes
                // first and nothing is exported.
                Host.Set(form, "dpi_txt", "0");
                Host.Click(form, "apply_btn");
                Host.Set(form, "path_txt", Path.Combine(host.Folder, "out"));
                Host.Set(form, "dpi_txt", "192");
                Host.Click(form, "apply_btn");

                Assert.Equal(new[] { "请输入正确的分辨率", "导出完成！" }, host.Messages.ToArray());
                // The hidden layer is still exported, and each layer's visibility is back as it
                // was afterwards.
                Assert.False(right.Visible);
                Assert.True(left.Visible);
                using (Bitmap leftImage = new Bitmap(Path.Combine(host.Folder, "out", "left.png")))
                using (Bitmap rightImage = new Bitmap(Path.Combine(host.Folder, "out", "right.png")))
                {
                    // Each image is 1600 by 1200; left.png has ink only in the left 800 columns
                    // and right.png only in the right 800, so each layer is drawn without the
                    // other.
                    Assert.Equal(new Size(1600, 1200), leftImage.Size);
                    Assert.True(Inked(leftImage, 0, 800) && !Inked(leftImage, 800, 1600));
                    Assert.True(Inked(rightImage, 800, 1600) && !Inked(rightImage, 0, 800));
                }
            }
        }

        /// <summary>
        /// Scans columns fromX to toX - 1 on every second row; a red value below 128 counts as ink
        /// against the white background.
        /// </summary>
        private static bool Inked(Bitmap image, int fromX, int toX)
        {
            for (int x = fromX; x < toX; x++)
                for (int y = 0; y < image.Height; y += 2)
                    if (image.GetPixel(x, y).R < 128) return true;
            return false;
        }

        [Fact]
        public void RendererAndDefinitionGoToSameNamedLayers()
        {
            using (Host host = new Host())
            {
                // The group named "10000" holds a parcels layer from folder data and roads; the
                // source parcels comes from data2 and sits at the top.
                IGroupLayer group = new GroupLayerClass { Name = "10000" };
                IFeatureLayer copy = host.AddLayer("parcels", "data", new[] { Host.Square(0, 0, 10) }, group);
                IFeatureLayer other = host.AddLayer("roads", "data", new[] { Host.Square(0, 0, 10) }, group);
                Host.Map.AddLayer(group);
                IFeatureLayer source = host.AddLayer("parcels", "data2", new[] { Host.Square(0, 0, 10) });
                IUniqueValueRenderer renderer = new UniqueValueRenderer();
                ((IGeoFeatureLayer)source).Renderer = (IFeatureRenderer)renderer;
                ((IFeatureLayerDefinition)source).DefinitionExpression = "NAME<>'f0'";

                setAllLayers form = Host.Open(new setAllLayers(Host.View, Host.Toc, source, 1));
                // The list offers one layer: the same-named parcels in the group, not the source
                // itself and not roads.
                Assert.Single(Host.Get<System.Windows.Forms.CheckedListBox>(form, "Layers_chk").Items);
                Host.Click(form, "apply_btn");
                Assert.IsType<UniqueValueRenderer>(((IGeoFeatureLayer)copy).Renderer);
                // The copy gets a renderer of the same type that is a different instance, and
                // roads keeps its own.
                Assert.NotSame(renderer, ((IGeoFeatureLayer)copy).Renderer);
                Assert.IsNotType<UniqueValueRenderer>(((IGeoFeatureLayer)other).Renderer);

                form = Host.Open(new setAllLayers(Host.View, Host.Toc, source, 2));
                Host.Click(form, "apply_btn");
                Assert.Equal("NAME<>'f0'", ((IFeatureLayerDefinition)copy).DefinitionExpression);
                Assert.Empty(host.Messages);

                // roads has no other layer of its name, so the form shows its message as soon as
                // it loads.
                Host.Open(new setAllLayers(Host.View, Host.Toc, other, 2));
                Assert.Equal(new[] { "地图中没有与该图层同名的其他图层" }, host.Messages.ToArray());
            }
        }
    }
}
