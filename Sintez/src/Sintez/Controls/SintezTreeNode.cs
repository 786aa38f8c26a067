using System.Drawing;
using System.Windows.Forms;

namespace Sintez.Controls
{
	/// <summary>
	/// A node of the criteria tree: Attr is the criterion's bit in the result grids, Doc and Crit
	/// place it in the check flags. A node that is not Enabled is drawn in GrayText.
	/// </summary>
	public class SintezTreeNode : TreeNode
	{
		public SintezTreeNode(string text)
			: base(text)
		{
		}

		public SintezTreeNode(uint attr, string text)
			: base(text)
		{
			Attr = attr;
		}

		public SintezTreeNode(uint attr, int doc, int crit, string text)
			: this(attr, text)
		{
			Doc = doc;
			Crit = crit;
		}

		public int Doc { get; set; }

		public int Crit { get; set; }

		public uint Attr { get; private set; }

		public bool Enabled
		{
			get { return ForeColor != SystemColors.GrayText; }
			set { ForeColor = value ? Color.Empty : SystemColors.GrayText; }
		}
	}
}
