/*
 * Holds two comparers for ordering tree nodes. TagTreeSorter sorts top-level nodes by text and
 * child nodes by their tag's Offset; TagTreeDateSorter sorts the children of one given node by
 * ReferenceDate. Each also implements the non-generic IComparer, casting both arguments to
 * TreeNode and forwarding to the typed method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Controls {
    public class TagTreeSorter: IComparer<TreeNode>, System.Collections.IComparer {

        public int Compare(System.Windows.Forms.TreeNode x, System.Windows.Forms.TreeNode y) {
            // Only x's level is checked, so the pair is treated as children whenever x has a
            // parent.
            if (x.Parent != null) {
                if (x.Tag == null || y.Tag == null) {
                    return 0;
                }
                // A tag that is not an IImageTag makes this cast throw; a missing tag already
                // compared as equal above.
                int offset1 = ((IImageTag)x.Tag).Offset;
                int offset2 = ((IImageTag)y.Tag).Offset;

                if (offset1 > offset2) { return 1; } else if (offset1 < offset2) { return -1; }
            } else {
                // Top-level nodes compare by Text with String.Compare, which is culture-sensitive.
                return System.String.Compare(x.Text, y.Text);
            }

            return 0;
        }        

        #region IComparer members
        public System.Int32 Compare(System.Object x, System.Object y) {
            return Compare((TreeNode)x, (TreeNode)y);
        }
        #endregion
    }

    public class TagTreeDateSorter : IComparer<TreeNode>, System.Collections.IComparer {
        TreeNode m_node;
        public TagTreeDateSorter(TreeNode node) {
            m_node = node;
        }
        #region IComparer members
        /// <summary>
        /// Orders only children of the node given at construction, by ascending ReferenceDate;
        /// every other pair, and a node without an image tag, compares as equal.
        /// </summary>
        public System.Int32 Compare(TreeNode x, TreeNode y) {
            if (x.Parent != m_node) { return 0; }
                                   
            IImageTag imageTag1 = x.Tag as IImageTag;
            IImageTag imageTag2 = y.Tag as IImageTag;
            if (imageTag1 == null || imageTag2 == null) { return 0; }

            return DateTime.Compare(imageTag1.ReferenceDate, imageTag2.ReferenceDate);
        }
        #endregion

        #region IComparer members

        public System.Int32 Compare(System.Object x, System.Object y) {
            return Compare((TreeNode)x, (TreeNode)y);
        }

        #endregion
    }

}
