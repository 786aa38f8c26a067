/*
 * Loads a project file into three parallel trees (input spectra, records and output spectra),
 * plots whatever node is selected, and writes the trees back or exports one spectra set.
 * OpenProject builds every node into a list first and replaces the trees only after the whole file
 * has parsed, so a file that fails leaves the old trees in place. The top-level nodes of all three
 * trees are named after their set, and SaveProject walks treeSpecIn and looks the same set name up
 * in the other two. Selection, scale choice, resizing and the label dialogs all end in Plot, which
 * rebuilds _picture; Paint only renders it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SmProject;
using Sintez.Properties;

namespace Sintez
{
	/// <summary>
	/// The main window: the input spectra, records and output spectra of a project in three trees,
	/// a plot of what is selected in them, and the menus that open, save, export and check them.
	/// </summary>
	public partial class MainForm : Form
	{
		readonly bool _log;
		/// <summary>
		/// Built by Plot and rendered by Paint; null when there is nothing to draw, so Paint leaves
		/// the panel blank.
		/// </summary>
		Picture _picture;
		/// <summary>
		/// Shared by all three trees, so a selection in one tree replaces the selection made in
		/// another.
		/// </summary>
		TreeNode _selectedNode;

		public MainForm(string fileName, bool log)
		{
			InitializeComponent();
			_log = log;
			textBoxLog.Visible = log;
			// Must follow InitializeComponent because it fills the designer's trees; a null name
			// starts with empty trees.
			if (fileName != null) OpenProject(fileName);
		}

		void Log(string format, params object[] args)
		{
			if (_log) textBoxLog.FormatString(format, args);
		}

		/// <summary>
		/// Reads the project into new trees and its parameters into Settings; a file that is not a
		/// project leaves the trees and the settings as they were and gives a warning.
		/// </summary>
		internal void OpenProject(string file)
		{
			// Holds each set's input, record and output nodes in that order; it is filled
			// completely before any tree is touched.
			var setNodes = new List<TreeNode[]>();
			try {
				var reader = new SmProjectReader(File.ReadAllText(file));
				// A document without a project element is handled like any other read failure, in
				// the catch below.
				if (reader.SelectNodes(new XPath(XmlTags.Project)).Count == 0) throw new XmlException();
				var parameters = (XmlElement)reader.SelectNodes(new XPath(XmlTags.Params))[0];
				// A missing tag makes the indexer return null and InnerText throw, which also ends
				// up as not a project.
				Func<string, string> parameter = tag => parameters[tag].InnerText;
				XmlNodeList sets = reader.SelectNodes(new XPath(XmlTags.Set));
				// The set's position i is passed to XPath counting from 1, while the node list is
				// indexed from 0.
				for (int i = 1; i <= sets.Count; i++) {
					string name = ((XmlElement)sets[i - 1]).GetAttribute(XmlAttributes.Name);
					var specIn = SpectraNode(name, reader.SelectNodes(new XPath(XmlTags.Set, i, XmlTags.Spectrums, XmlTags.Spectrum)));
					var accels = new TreeNode(name) { Name = name };
					var specOut = new TreeNode(name) { Name = name };
					XmlNodeList accelList = reader.SelectNodes(new XPath(XmlTags.Set, i, XmlTags.Accels, XmlTags.Accel));
					for (int j = 1; j <= accelList.Count; j++) {
						Accel acc = ReadAccel((XmlElement)accelList[j - 1]);
						// Only the record's first data element is read, and its numbers are
						// appended as boxed doubles.
						acc.arrValues.AddRange(Values(reader.SelectNodes(new XPath(XmlTags.Set, i, XmlTags.Accels, XmlTags.Accel, j, XmlTags.Data))[0]));
						accels.Nodes.Add(new TreeNode(acc.Name) { Name = acc.Name, Tag = acc });
						// Every record gets its node, with no spectra when it has none, so that the
						// output nodes of a set stay in the order of its records.
						specOut.Nodes.Add(SpectraNode(acc.Name, reader.SelectNodes(new XPath(XmlTags.Set, i, XmlTags.Accels, XmlTags.Accel, j, XmlTags.CalcSpectrums, XmlTags.Spectrum))));
					}
					setNodes.Add(new[] { specIn, accels, specOut });
				}
				// Settings take the project's parameters only after every set has parsed;
				// float.Parse uses the current culture, so "0.01" reads as 0.01 under en-US.
				Settings.Default.TimeStep = float.Parse(parameter(XmlTags.TimeStep));
				Settings.Default.Duration = float.Parse(parameter(XmlTags.Duration));
				Settings.Default.Rise = float.Parse(parameter(XmlTags.Rise));
				Settings.Default.Decay = float.Parse(parameter(XmlTags.Decay));
				Settings.Default.Cutoff = int.Parse(parameter(XmlTags.Cutoff));
				Settings.Default.NumIter = int.Parse(parameter(XmlTags.NumIter));
				Settings.Default.RandomSeed = int.Parse(parameter(XmlTags.RandomSeed));
			}
			catch (Exception ex) {
				// Any exception while reading returns here before the trees are cleared: a missing
				// file, bad XML, or a missing element, attribute or number.
				Log(Resources.LogError, ex.Message);
				Program.FormatMessageBox(Resources.NotProject, file);
				return;
			}
			// Tree t gets the t-th node of every set in file order; with sets A and B, for
			// example, treeAccel receives A's and then B's record node.
			TreeView[] trees = { treeSpecIn, treeAccel, treeSpecOut };
			for (int t = 0; t < trees.Length; t++) {
				trees[t].Nodes.Clear();
				trees[t].Nodes.AddRange(setNodes.Select(nodes => nodes[t]).ToArray());
			}
			Log(Resources.LogOpened, file);
		}

		static object[] Values(XmlNode node)
		{
			// Turns the parsed numbers into boxed doubles for the ArrayList fields of Spectrum and
			// Accel.
			return SmProjectReader.DataArray(node.InnerText).Select(v => (object)(double)v).ToArray();
		}

		/// <summary>
		/// A node with a SpectrumSet of the spectrum elements, and a node for each spectrum.
		/// </summary>
		static TreeNode SpectraNode(string name, XmlNodeList elements)
		{
			var set = new SpectrumSet();
			var node = new TreeNode(name) { Name = name, Tag = set };
			foreach (XmlElement element in elements) {
				object[] values = Values(element);
				var spectrum = new Spectrum {
					Damping = float.Parse(element.GetAttribute(XmlAttributes.Damp)),
					pen = new Pen(Color.FromName(element.GetAttribute(XmlAttributes.Color)), float.Parse(element.GetAttribute(XmlAttributes.Width))) {
						// Enum.Parse throws on an unknown dash name, which fails the whole open.
						DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), element.GetAttribute(XmlAttributes.Dash))
					}
				};
				// The text alternates frequency and acceleration.
				spectrum.arrFreq.AddRange(values.Where((v, k) => k % 2 == 0).ToArray());
				// For the text 1 0.2 2 0.3, arrFreq gets 1 and 2, and arrAccel gets 0.2 and 0.3.
				spectrum.arrAccel.AddRange(values.Where((v, k) => k % 2 == 1).ToArray());
				set.arrSpectra.Add(spectrum);
				string spectrumName = element.GetAttribute(XmlAttributes.Name);
				node.Nodes.Add(new TreeNode(spectrumName) { Name = spectrumName, Tag = spectrum });
			}
			return node;
		}

		static Accel ReadAccel(XmlElement element)
		{
			// Apart from the name, a record's attributes are named by the same XmlTags as the
			// project parameters.
			Func<string, string> attribute = element.GetAttribute;
			return new Accel {
				Name = attribute(XmlAttributes.Name),
				m_fSampleTime = float.Parse(attribute(XmlTags.TimeStep)),
				m_nNumPoints = int.Parse(attribute(XmlTags.NumPoints)),
				m_fRise = float.Parse(attribute(XmlTags.Rise)),
				m_fDecay = float.Parse(attribute(XmlTags.Decay)),
				m_fCutFreq = float.Parse(attribute(XmlTags.Cutoff)),
				m_nIterAll = int.Parse(attribute(XmlTags.NumIter)),
				m_nRandomSeed = int.Parse(attribute(XmlTags.RandomSeed))
			};
		}

		/// <summary>
		/// Writes the three trees: each set's spectra, then its records, each with its calculated
		/// spectra inside.
		/// </summary>
		internal void SaveProject(string file)
		{
			try {
				// The writer is disposed even when a write throws, and the error then reaches
				// ShowError.
				using (var writer = new SmProjectWriter(file)) {
					writer.WriteStartDocument();
					foreach (TreeNode set in treeSpecIn.Nodes) {
						writer.WriteStartSet(set.Name);
						writer.WriteSpectrums(set, XmlTags.Spectrums);
						writer.WriteStartAccels();
						// Records and their output spectra are found by Name, which OpenProject
						// set equal to the text, so the three trees must keep matching names.
						foreach (TreeNode accel in treeAccel.Nodes[set.Name].Nodes) {
							writer.WriteStartAccel((Accel)accel.Tag);
							writer.WriteSpectrums(treeSpecOut.Nodes[set.Name].Nodes[accel.Name], XmlTags.CalcSpectrums);
							writer.WriteEndAccel();
						}
						writer.WriteEndAccels();
						writer.WriteEndSet();
					}
					writer.WriteEndDocument();
				}
				Log(Resources.LogSaved, file);
			}
			catch (Exception ex) {
				ShowError(ex);
			}
		}

		void ShowError(Exception ex)
		{
			Log(Resources.LogError, ex.Message);
			Program.ShowMessageBox(ex.Message, MessageBoxIcon.Error);
		}

		/// <summary>
		/// The node of the spectra set selected in the input or output spectra tree, or null.
		/// </summary>
		TreeNode SelectedSpectraNode
		{
			get {
				// A selected spectrum stands for its parent set; a record, or a set without
				// spectra, gives null.
				TreeNode node = _selectedNode != null && _selectedNode.Tag is Spectrum ? _selectedNode.Parent : _selectedNode;
				return node != null && node.Tag is SpectrumSet && node.Nodes.Count != 0 ? node : null;
			}
		}

		internal void ExportSpectra(SpectraExportMode mode, string file)
		{
			TreeNode node = SelectedSpectraNode;
			try {
				// Exports every spectrum of the set, not only a selected one, under the set's
				// name.
				SpectraWriter.Write(((SpectrumSet)node.Tag).arrSpectra.ToArray(), file, mode, node.Name);
				Log(Resources.LogExported, file);
			}
			catch (Exception ex) {
				ShowError(ex);
			}
		}

		static string Caption(string saved, string byDefault)
		{
			// An empty saved label falls back to the default caption.
			return saved != "" ? saved : byDefault;
		}

		/// <summary>
		/// Plots the selected record linearly, or the selected spectrum or set of spectra in the
		/// scale chosen under View.
		/// </summary>
		void Plot()
		{
			var data = new List<PlotData>();
			bool record = _selectedNode != null && _selectedNode.Tag is Accel;
			if (record) {
				var acc = (Accel)_selectedNode.Tag;
				// Sample i sits at i * m_fSampleTime; with 0.01 s steps, for example, the third
				// value lies at 0.02 s.
				var times = new ArrayList(Enumerable.Range(0, acc.GetCount()).Select(i => (object)(double)(i * acc.m_fSampleTime)).ToArray());
				data.Add(new PlotData(times, acc.arrValues, Pens.Blue));
			} else if (SelectedSpectraNode != null) {
				// With a set selected, all its spectra are plotted; with a single spectrum
				// selected, only that one, matched by reference.
				data.AddRange(SelectedSpectraNode.Nodes.Cast<TreeNode>().Select(node => node.Spectrum())
					.Where(spectrum => _selectedNode.Tag is SpectrumSet || spectrum == _selectedNode.Tag)
					.Select(spectrum => new PlotData(spectrum.arrFreq, spectrum.arrAccel, spectrum.pen)));
			}
			// Series without points are dropped; with none left, or a zero-sized panel, _picture
			// stays null.
			data.RemoveAll(plotData => plotData.X.Length == 0);
			_picture = null;
			if (data.Count != 0 && panelPlot.Width > 0 && panelPlot.Height > 0) {
				_picture = record
					? new Picture(panelPlot, data, Caption(Settings.Default.lX_th, Resources.Time), Caption(Settings.Default.lY_th, Resources.AccAxis), _selectedNode.Text)
					: new Picture(panelPlot, data, Caption(Settings.Default.lX_rs, Resources.FreqAxis), Caption(Settings.Default.lY_rs, Resources.AccAxis), _selectedNode.Text);
				// A record is always plotted linearly, whatever is checked under View.
				if (record || linearMenuItem.Checked) _picture.PlotLinear();
				else if (logXMenuItem.Checked) _picture.PlotLogX();
				else if (logYMenuItem.Checked) _picture.PlotLogY();
				else _picture.PlotLogXY();
			}
			// Paint then renders the new buffer or leaves the panel blank.
			panelPlot.Invalidate();
		}

		void panelPlot_Paint(object sender, PaintEventArgs e)
		{
			if (_picture != null) _picture.Buffer.Render(e.Graphics);
		}

		void panelPlot_Resize(object sender, EventArgs e)
		{
			// The picture is rebuilt for the new panel size.
			Plot();
		}

		void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			_selectedNode = e.Node;
			// Export is offered only while a set that has spectra is selected, which is what
			// ExportSpectra needs.
			exportMenuItem.Enabled = SelectedSpectraNode != null;
			Plot();
		}

		void scaleMenuItem_Click(object sender, EventArgs e)
		{
			// Makes the four scale items behave as radio items: only the clicked one stays
			// checked.
			foreach (var item in new[] { linearMenuItem, logXMenuItem, logYMenuItem, logXYMenuItem })
				item.Checked = item == sender;
			Plot();
		}

		void openMenuItem_Click(object sender, EventArgs e)
		{
			using (var dialog = new OpenFileDialog { Filter = Resources.ProjectFilter })
				if (dialog.ShowDialog(this) == DialogResult.OK) OpenProject(dialog.FileName);
		}

		void saveAsMenuItem_Click(object sender, EventArgs e)
		{
			using (var dialog = new SaveFileDialog { Filter = Resources.ProjectFilter })
				if (dialog.ShowDialog(this) == DialogResult.OK) SaveProject(dialog.FileName);
		}

		void exportMenuItem_Click(object sender, EventArgs e)
		{
			using (var dialog = new SaveFileDialog { Filter = Resources.SpectraFilter })
				if (dialog.ShowDialog(this) == DialogResult.OK)
					ExportSpectra(sender == exportSintezMMenuItem ? SpectraExportMode.SintezM : SpectraExportMode.Simple, dialog.FileName);
		}

		void labelsRSMenuItem_Click(object sender, EventArgs e)
		{
			// Replot after the dialog closes, because Plot reads the axis captions from Settings.
			using (var dialog = new plotLabelsRS()) dialog.ShowDialog(this);
			Plot();
		}

		void labelsTHMenuItem_Click(object sender, EventArgs e)
		{
			using (var dialog = new plotLabelsTH()) dialog.ShowDialog(this);
			Plot();
		}

		void checkMenuItem_Click(object sender, EventArgs e)
		{
			using (var dialog = new CheckDialog(treeSpecIn, treeAccel, treeSpecOut)) dialog.ShowDialog(this);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Saves the settings, including the parameters taken from the last opened project.
			Settings.Default.Save();
			base.OnFormClosed(e);
		}
	}
}
