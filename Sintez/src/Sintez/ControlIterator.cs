/*
 * Extension methods on object that let UI code walk a mixed Windows Forms tree of controls, tool
 * strip items and tree nodes through one interface. ItemCount and Item give children by index,
 * while Name and Menu give each node's identifying name and context menu.
 */
using System;
using System.Windows.Forms;

namespace Sintez
{
	static class ControlIterator
	{
		public static int ItemCount(this object ctrl)
		{
			if (ctrl is ToolStripDropDownItem)
				return ((ToolStripDropDownItem)ctrl).DropDownItems.Count;
			if (ctrl is ToolStrip)
				return ((ToolStrip)ctrl).Items.Count;
			if (ctrl is TreeView)
				return ((TreeView)ctrl).Nodes.Count;
			if (ctrl is TreeNode)
				return ((TreeNode)ctrl).Nodes.Count;
			// TreeView and ToolStrip are Controls too, so they are tested first; otherwise their
			// Controls collection would be used instead of their nodes or items.
			if (ctrl is Control)
				return ((Control)ctrl).Controls.Count;
			// Any other object counts as a leaf with no children.
			return 0;
		}
		public static object Item(this object ctrl, int index)
		{
			if (ctrl is ToolStripDropDownItem)
				return ((ToolStripDropDownItem)ctrl).DropDownItems[index];
			if (ctrl is ToolStrip)
				return ((ToolStrip)ctrl).Items[index];
			if (ctrl is TreeView)
				return ((TreeView)ctrl).Nodes[index];
			if (ctrl is TreeNode)
				return ((TreeNode)ctrl).Nodes[index];
			if (ctrl is Control)
				return ((Control)ctrl).Controls[index];
			throw (new InvalidCastException());
		}
		public static string Name(this object ctrl)
		{
			if (ctrl is ToolStripItem)
				return ((ToolStripItem)ctrl).Name;
			if (ctrl is TreeNode)
				return ((TreeNode)ctrl).Name;
			// The main form reports "$this" rather than its own Name; it is tested before the
			// final Control cast.
			if (ctrl is MainForm)
				return "$this";
			// A non-Control object that reaches here makes the cast throw InvalidCastException.
			return ((Control)ctrl).Name;
		}
		public static ContextMenuStrip Menu(this object ctrl)
		{
			if (ctrl is TreeNode)
				return ((TreeNode)ctrl).ContextMenuStrip;
			if (ctrl is MainForm)
				return null;
			if (ctrl is Control)
				return ((Control)ctrl).ContextMenuStrip;
			return null;
		}
	}
}
