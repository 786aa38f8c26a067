using System.Windows.Forms;

namespace Sintez
{
    static class TreeNodeExtensions
    {
        /// <summary>
        /// A new node with the same Name, Text and Tag, without children.
        /// </summary>
        public static TreeNode GetCopy(this TreeNode node)
        {
            return new TreeNode(node.Text) { Name = node.Name, Tag = node.Tag };
        }

        public static Spectrum Spectrum(this TreeNode node)
        {
            return node.Tag as Spectrum;
        }
    }
}
