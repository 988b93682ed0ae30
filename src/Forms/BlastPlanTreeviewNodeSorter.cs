/*
 * Sorts tree nodes by text length first and by string comparison only among equal lengths, so
 * "Hole 9" comes before "Hole 10"; both arguments must be TreeNode instances.
 */
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace BLASTPlanSystem.Forms
{
    class BLASTplanTreeViewNodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;

            if (tx.Text.Length == ty.Text.Length)
            {
                return string.Compare(tx.Text, ty.Text );
            }
            else
            {
                return tx.Text.Length - ty.Text.Length;
            }
        }
    }
}
