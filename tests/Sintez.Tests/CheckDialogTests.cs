/*
 * Drives the check dialog against the sample project: each test writes the project to a temporary
 * file, opens it in a MainForm without logging and shows a CheckDialog over that form's three
 * trees, found by name. The culture is fixed to en-US and the criteria view to grouping by
 * document before anything is built, so numbers format and criteria are ordered as the asserts
 * expect. Dispose disposes the dialog and the form and then deletes the file. The help test needs
 * an X server with xdotool, and it replaces the viewer through MONO_HELP_VIEWER.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sintez;
using Sintez.Properties;
using Xunit;

namespace Sintez.Tests
{
    /// <summary>
    /// The check dialog as the main window hands it its three trees, on the sample project.
    /// </summary>
    public class CheckDialogTests : IDisposable
    {
        readonly string _project;
        readonly MainForm _main;
        readonly CheckDialog _dialog;

        public CheckDialogTests()
        {
            Sample.SetCulture("en-US");
            Settings.Default.CritView = "doc";
            _project = Sample.WriteProject();
            _main = new MainForm(_project, false);
            _dialog = new CheckDialog(Sample.Find<TreeView>(_main, "treeSpecIn"), Sample.Find<TreeView>(_main, "treeAccel"), Sample.Find<TreeView>(_main, "treeSpecOut"));
            // Shown modeless, so the test keeps control and can click the dialog's buttons itself.
            _dialog.Show();
        }

        public void Dispose()
        {
            _dialog.Dispose();
            _main.Dispose();
            File.Delete(_project);
        }

        T Find<T>(string name) where T : Control
        {
            return Sample.Find<T>(_dialog, name);
        }

        /// <summary>
        /// Ticks the named set for each direction in turn (its records are then all ticked), and
        /// goes on to the criteria.
        /// </summary>
        TreeView ChooseSetsThenCriteria(params string[] sets)
        {
            for (int d = 0; d < sets.Length; d++) {
                // The first direction's page is already showing; buttonN moves on to the next
                // direction.
                if (d > 0) Find<Button>("buttonN").PerformClick();
                // "XYZ"[d] names the tree of direction d (for d = 1, _treeSpecY), and the set is
                // looked up by name under its root.
                Find<TreeView>("_treeSpec" + "XYZ"[d]).Nodes[0].Nodes[sets[d]].Checked = true;
            }
            // buttonOK ends the data step, after which the criteria tree is filled.
            Find<Button>("buttonOK").PerformClick();
            return Find<TreeView>("treeViewCrit");
        }

        Results ResultsOf(string tab)
        {
            // Each results tab holds a property grid whose selected object is the Results.
            return (Results)((PropertyGrid)Find<TabPage>(tab).Controls[0]).SelectedObject;
        }

        [Fact]
        public void CheckFillsATabPerDocumentFromTheRecords()
        {
            TreeView criteria = ChooseSetsThenCriteria("X", "Y", "Z");
            criteria.Nodes[0].Checked = true;
            criteria.Nodes[3].Nodes[1].Checked = true;
            Find<Button>("buttonOK").PerformClick();

            Assert.Equal(new[] { "tabPageRB", "tabPageSEI" }, Find<TabControl>("tabControlRes").TabPages.Cast<TabPage>().Select(page => page.Name));
            Results rb = ResultsOf("tabPageRB");
            // ZPA: each record's peak over the target's acceleration at its highest frequency.
            Assert.Equal(new[] { "X1", "X2" }, rb.ZPA.dir1.signal.Select(signal => signal.ToString()));
            // For example, X1's peak of 0.33 is divided by the target's last acceleration, rounded
            // to 4 places and compared as text.
            Assert.Equal(new[] { 0.33, 0.25 }.Select(peak => Convert.ToString(Math.Round(peak / Sample.Target.Last(), 4))), rb.ZPA.dir1.signal.Select(signal => signal.data));
            Assert.Equal(new[] { Resources.Yes, Resources.No }, rb.ZPA.dir1.signal.Select(signal => signal.res));
            // The calculated spectra are 1.05 and 0.85 times the target; Z2 has none.
            Assert.Equal(new[] { "1.05", "0.85" }, rb.RSratio.dir2.signal.Select(signal => signal.data));
            Assert.Equal(new[] { Resources.Yes, Resources.No }, rb.RSratio.dir2.signal.Select(signal => signal.res));
            // Because Z2 has no calculated spectra, its value reads NotEvaluated and its mark
            // Unknown rather than Yes or No.
            Assert.Equal(Resources.NotEvaluated, rb.RSratio.dir3.signal[1].val);
            Assert.Equal(Resources.Unknown, rb.RSratio.dir3.signal[1].res);
            // Every record of one direction is paired with every record of the next (X with Y, Z
            // with X): 2 × 2 = 4 pairs.
            Assert.Equal(new[] { "X1 - Y1", "X1 - Y2", "X2 - Y1", "X2 - Y2" }, rb.Corr.dir1.signal.Select(signal => signal.ToString()));
            Assert.Equal(new[] { "Z1 - X1", "Z1 - X2", "Z2 - X1", "Z2 - X2" }, rb.Corr.dir3.signal.Select(signal => signal.ToString()));
            Results sei = ResultsOf("tabPageSEI");
            Assert.Equal("0.01", sei.TimeStep.dir2.signal[0].data);
            // Duration has no entry for the X direction.
            Assert.Null(sei.Duration.dirX);
        }

        [Fact]
        public void UntickingARecordsRootUnticksItsRecordsOnTheDialogsThread()
        {
            Find<TreeView>("_treeSpecX").Nodes[0].Nodes["X"].Checked = true;
            TreeView records = Find<TreeView>("_treeAccelX");
            var threads = new ConcurrentBag<int>();
            records.AfterCheck += (sender, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
            // Ten toggles end on ticked (i = 9 is odd), and the records must follow the root
            // through them all.
            for (int i = 0; i < 10; i++) records.Nodes[0].Checked = i % 2 != 0;
            Assert.All(records.Nodes[0].Nodes.Cast<TreeNode>(), node => Assert.True(node.Checked));
            records.Nodes[0].Checked = false;
            Assert.All(records.Nodes[0].Nodes.Cast<TreeNode>(), node => Assert.False(node.Checked));
            // With no records ticked, the dialog refuses to go on.
            Assert.False(Find<Button>("buttonOK").Enabled);
            // Every AfterCheck, including those raised for child nodes, must have run on the
            // test's own thread.
            Assert.All(threads, thread => Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread));
        }

        [Fact]
        public void GroupingsRestoreTheTicksAndGreyCriteriaRefuseThem()
        {
            TreeView criteria = ChooseSetsThenCriteria("X");
            TreeNode mr = criteria.Nodes[1];
            mr.Nodes[0].Checked = true;
            // RSdiff_LFW is grey, and so is correlation without records of a second direction.
            mr.Nodes[5].Checked = true;
            mr.Nodes[4].Checked = true;
            // Node 0 keeps its tick, while the ticks on 5 and 4 are undone.
            Assert.Equal(new[] { true, false, false }, new[] { 0, 5, 4 }.Select(i => mr.Nodes[i].Checked));

            // Grouping by criterion stores "crit" in Settings and carries the tick over to that
            // grouping's first node.
            Find<RadioButton>("radioButtonCr").Checked = true;
            Assert.Equal("crit", Settings.Default.CritView);
            Assert.Equal(new[] { true, false }, criteria.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Checked));
            Find<RadioButton>("radioButtonDoc").Checked = true;
            Assert.True(criteria.Nodes[1].Nodes[0].Checked);
            // Regrouping back shows exactly one tick, so switching groupings neither loses ticks
            // nor doubles them.
            Assert.Equal(1, criteria.Nodes.Cast<TreeNode>().SelectMany(root => root.Nodes.Cast<TreeNode>()).Count(node => node.Checked));
        }

        [Fact]
        public void F1ShowsThePageOfEachStep()
        {
            // The viewer is a shell script that appends each page it is asked to show to the shown
            // file.
            string viewer = Path.GetTempFileName(), shown = Path.GetTempFileName();
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + shown + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            Action pressF1 = () => {
                // A real key press on the dialog's status strip, through the X server.
                Point spot = _dialog.PointToScreen(new Point(20, _dialog.ClientSize.Height - 10));
                Process.Start("xdotool", string.Format("mousemove {0} {1} click 1 key F1", spot.X, spot.Y)).WaitForExit();
                // Pumps messages for about 400 ms (20 × 20 ms) so that the key press reaches the
                // dialog.
                for (int i = 0; i < 20; i++) {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            };
            pressF1();
            ChooseSetsThenCriteria("X").Nodes[0].Checked = true;
            pressF1();
            Find<Button>("buttonOK").PerformClick();
            pressF1();
            // Waits up to 5 seconds (50 × 100 ms) for three pages to be written.
            for (int wait = 0; wait < 50 && File.ReadAllLines(shown).Length < 3; wait++) System.Threading.Thread.Sleep(100);
            // One page per step: data, then criteria, then results.
            Assert.Equal(new[] { "Data_for_Verification.htm", "Criteria_for_Verification.htm", "Results_of_Verification_Dialog.htm" },
                File.ReadAllLines(shown).Select(Path.GetFileName));
            // The pages ship beside the program.
            Assert.All(File.ReadAllLines(shown), page => Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", Path.GetFileName(page)))));
        }
    }
}
