/*
 * Drives the main window on a sample project that is written to a temporary file for each test
 * instance and deleted in Dispose. The constructor writes the project while NumIter is 42 and then
 * sets it back to 10, so a test that reads 42 after opening proves the project's settings were
 * loaded. The helpers select nodes through their tab page, flatten the three trees and their Tag
 * data into text for before/after comparison, and render the plot buffer to raw ARGB bytes so that
 * drawings can be compared pixel by pixel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Sintez;
using Sintez.Properties;
using math_sintez_console_calculator.Structures;
using Xunit;

namespace Sintez.Tests
{
    /// <summary>
    /// The main window's jobs, on the sample project, as Program creates the window behind the
    /// licence check.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own project file.
        /// </summary>
        readonly string _project;

        public MainFormTests()
        {
            Sample.SetCulture("en-US");
            // The project is written with 42 and the live value is reset to 10, so the two values
            // can be told apart after opening.
            Settings.Default.NumIter = 42;
            _project = Sample.WriteProject();
            Settings.Default.NumIter = 10;
        }

        public void Dispose()
        {
            File.Delete(_project);
        }

        static TreeView Tree(MainForm form, string name)
        {
            return Sample.Find<TreeView>(form, name);
        }

        /// <summary>
        /// Selects node as a user does: on its tree's tab.
        /// </summary>
        static void Select(TreeNode node)
        {
            // Switches to the tab page that holds the tree before selecting the node; the cast
            // requires the tree's direct parent to be a TabPage.
            Sample.Find<TabControl>(node.TreeView.FindForm(), "tabControlTrees").SelectedTab = (TabPage)node.TreeView.Parent;
            node.TreeView.SelectedNode = node;
        }

        /// <summary>
        /// Every node of the three trees with what its Tag holds.
        /// </summary>
        static string Dump(MainForm form)
        {
            var text = new StringBuilder();
            // The delegate is declared first and assigned afterwards so that the lambda can call
            // itself on child nodes.
            Action<TreeNode> dump = null;
            dump = node => {
                // Each line holds the node's full path followed by its spectrum fields (damping,
                // pen colour, frequencies then accelerations) or its record fields (sample time,
                // point count, seed, values).
                text.Append(node.FullPath).Append(':');
                if (node.Tag is Spectrum spectrum)
                    text.Append(spectrum.Damping).Append(spectrum.pen.Color.Name).Append(string.Join(" ", spectrum.arrFreq.Cast<double>().Concat(spectrum.arrAccel.Cast<double>())));
                if (node.Tag is Accel acc)
                    text.Append(acc.m_fSampleTime).Append(acc.m_nNumPoints).Append(acc.m_nRandomSeed).Append(string.Join(" ", acc.arrValues.Cast<double>()));
                text.AppendLine();
                foreach (TreeNode child in node.Nodes) dump(child);
            };
            // The fixed tree order lets dumps from two forms be compared as whole strings.
            foreach (var name in new[] { "treeSpecIn", "treeAccel", "treeSpecOut" })
                foreach (TreeNode node in Tree(form, name).Nodes) dump(node);
            return text.ToString();
        }

        [Fact]
        public void OpenFillsTheTreesTheSettingsAndTheLog()
        {
            using (var form = new MainForm(_project, true)) {
                // 42 could only have come from the project file, because the constructor left 10.
                Assert.Equal(42, Settings.Default.NumIter);
                Assert.Equal(Sample.Sets, Tree(form, "treeSpecIn").Nodes.Cast<TreeNode>().Select(node => node.Name));
                var target = Tree(form, "treeSpecIn").Nodes["Y"].Nodes["target Y"].Spectrum();
                Assert.Equal(Sample.Target.Select(a => (double)a), target.arrAccel.Cast<double>());
                var record = (Accel)Tree(form, "treeAccel").Nodes["X"].Nodes["X2"].Tag;
                // Loaded values are rounded to five decimals before being compared with the
                // generated record.
                Assert.Equal(Sample.RecordOf(0, 1).arrValues.Cast<double>(), record.arrValues.Cast<double>().Select(v => Math.Round(v, 5)));
                Assert.Equal(0.01f, record.m_fSampleTime);
                var calculated = Tree(form, "treeSpecOut").Nodes["Z"].Nodes;
                // Z1 holds exactly one spectrum and Z2 none, so both a filled and an empty
                // calculated set must load.
                Assert.Single(((SpectrumSet)calculated["Z1"].Tag).arrSpectra);
                Assert.Empty(((SpectrumSet)calculated["Z2"].Tag).arrSpectra);
                Assert.Contains(string.Format(Resources.LogOpened, _project), Sample.Find<TextBox>(form, "textBoxLog").Text);
            }
        }

        [Fact]
        public void EmptyOrForeignFileWarnsAndLeavesTheTrees()
        {
            // An empty temporary file and one holding an XHTML page; neither is a project.
            string empty = Path.GetTempFileName(), foreign = Path.GetTempFileName();
            File.WriteAllText(foreign, "<html xmlns=\"http://www.w3.org/1999/xhtml\"><body/></html>");
            using (var form = new MainForm(_project, true)) {
                string before = Dump(form);
                // Each rejected open must raise exactly one message box.
                Assert.Equal(1, Sample.CountMessageBoxes(() => form.OpenProject(empty)));
                Assert.Equal(1, Sample.CountMessageBoxes(() => form.OpenProject(foreign)));
                // The trees dump the same text as before, so a failed open changes nothing.
                Assert.Equal(before, Dump(form));
                // Removing the placeholder leaves the fixed text of the message, which matches the
                // log only when {0} sits at the start or end of LogError.
                Assert.Contains(Resources.LogError.Replace("{0}", ""), Sample.Find<TextBox>(form, "textBoxLog").Text);
            }
        }

        [Fact]
        public void SavedProjectReopensIntoTheSameTrees()
        {
            string saved = Path.GetTempFileName(), again = Path.GetTempFileName();
            using (var form = new MainForm(_project, true)) {
                form.SaveProject(saved);
                Assert.Contains(string.Format(Resources.LogSaved, saved), Sample.Find<TextBox>(form, "textBoxLog").Text);
                using (var reopened = new MainForm(saved, false)) {
                    // The reopened project must rebuild every node and Tag value the same way.
                    Assert.Equal(Dump(form), Dump(reopened));
                    reopened.SaveProject(again);
                }
            }
            // A second save from the reopened form gives identical text, so saving and loading
            // lose nothing.
            Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
            Assert.Contains("<calc_spectrums>", File.ReadAllText(saved));
        }

        [Fact]
        public void ExportWritesTheSelectedSetInBothFormats()
        {
            string sintezM = Path.GetTempFileName(), simple = Path.GetTempFileName();
            using (var form = new MainForm(_project, true)) {
                var export = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["fileMenuItem"]).DropDownItems["exportMenuItem"];
                // Export stays disabled while no node is selected.
                Assert.False(export.Enabled);
                form.Show();
                // Selects the first child of the calculated set X1; this is expected to enable
                // export.
                Select(Tree(form, "treeSpecOut").Nodes["X"].Nodes["X1"].Nodes[0]);
                Assert.True(export.Enabled);
                form.ExportSpectra(SpectraExportMode.SintezM, sintezM);
                form.ExportSpectra(SpectraExportMode.Simple, simple);
                Assert.Contains(string.Format(Resources.LogExported, simple), Sample.Find<TextBox>(form, "textBoxLog").Text);
            }
            string[] lines = File.ReadAllLines(sintezM);
            // The SintezM file starts with the set name and two header lines; every line after
            // them must equal the Simple file.
            Assert.Equal(new[] { "X1", "20 1 0", "0.05 " }, lines.Take(3));
            Assert.Equal(lines.Skip(3), File.ReadAllLines(simple));
            // The first data row is the frequency and the acceleration, tab-separated with four
            // decimals. The product is taken in float and then widened, matching the stored value;
            // for example, a Target[0] of 2 gives "0.5000\t2.1000".
            Assert.Equal("0.5000\t" + ((double)(Sample.Target[0] * 1.05f)).ToString("F4"), lines[3]);
        }

        static byte[] Pixels(MainForm form)
        {
            // Reads the private _picture field by reflection; if the field is renamed, GetField
            // returns null and the call throws.
            var picture = (Picture)typeof(MainForm).GetField("_picture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return Pixels(picture, Sample.Find<Panel>(form, "panelPlot").Size);
        }

        static byte[] Pixels(Picture picture, Size size)
        {
            using (var bitmap = new Bitmap(size.Width, size.Height)) {
                using (var graphics = Graphics.FromImage(bitmap)) picture.Buffer.Render(graphics);
                // Format32bppArgb stores 4 bytes per pixel in blue, green, red, alpha order, and
                // its stride is width × 4, so the array holds no padding.
                var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var bytes = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                bitmap.UnlockBits(data);
                return bytes;
            }
        }

        [Fact]
        public void PlotDrawsTheSelectionInEachScaleWithTheCaptions()
        {
            using (var form = new MainForm(_project, false)) {
                form.Show();
                var view = (ToolStripMenuItem)form.MainMenuStrip.Items["viewMenuItem"];
                Select(Tree(form, "treeSpecIn").Nodes["X"]);
                // ToList runs the clicks immediately and in order, so each image is captured right
                // after its own scale is chosen.
                var images = new[] { "linearMenuItem", "logXMenuItem", "logYMenuItem", "logXYMenuItem" }.Select(name => {
                    view.DropDownItems[name].PerformClick();
                    return Pixels(form);
                }).ToList();
                // Every pair of the four scales must draw different pixels.
                for (int i = 0; i < images.Count; i++)
                    for (int j = i + 1; j < images.Count; j++)
                        Assert.False(images[i].SequenceEqual(images[j]), "scales " + i + " and " + j + " draw the same");
                // Only the caption changes, so a difference from images[3] shows that the caption
                // is drawn.
                Settings.Default.lX_rs = "Hz";
                view.DropDownItems["logXYMenuItem"].PerformClick();
                Assert.False(images[3].SequenceEqual(Pixels(form)));

                // A time record is selected; switching the scale afterwards must leave its drawing
                // unchanged.
                Select(Tree(form, "treeAccel").Nodes["X"].Nodes["X1"]);
                byte[] record = Pixels(form);
                view.DropDownItems["logXMenuItem"].PerformClick();
                Assert.True(record.SequenceEqual(Pixels(form)), "records are drawn linearly whatever the scale");
                Settings.Default.lX_rs = "";

                // On a logarithmic X axis a curve that goes below zero keeps the frame's bottom as
                // its zero line: none of it rises above the frame's top.
                var panel = Sample.Find<Panel>(form, "panelPlot");
                // A single blue curve over x of 1, 10 and 100 with y of 1, −1 and 1, plotted
                // straight on the panel.
                var picture = new Picture(panel, new List<PlotData> { new PlotData(new ArrayList { 1.0, 10.0, 100.0 }, new ArrayList { 1.0, -1.0, 1.0 }, Pens.Blue) });
                picture.PlotLogX();
                byte[] pixels = Pixels(picture, panel.Size);
                // Pixel i starts at byte 4i; a pixel with high blue and low green and red counts
                // as the curve, and i / width gives its row.
                var blueRows = Enumerable.Range(0, pixels.Length / 4).Where(i => pixels[4 * i] > 200 && pixels[4 * i + 1] < 50 && pixels[4 * i + 2] < 50).Select(i => i / panel.Width).ToList();
                Assert.NotEmpty(blueRows);
                // The topmost blue row must lie at or below 15 % of the height, for example row 60
                // on a 400-pixel panel.
                Assert.True(blueRows.Min() >= (int)(0.15 * panel.Height), "the curve starts at row " + blueRows.Min());
            }
        }
    }
}
