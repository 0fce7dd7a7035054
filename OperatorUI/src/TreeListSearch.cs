/*
 * A search bar control that finds a node in a host TreeView whose text contains the typed text,
 * ignoring case, then selects it and scrolls it into view. Typing searches again from the top on
 * every change. The Next and Prev buttons, and Enter, step from the current selection in pre-order
 * or reverse pre-order, and start over from the other end when nothing is left. The host must set
 * Tree first, because every handler does nothing while it is null. The traversal helpers expand
 * collapsed nodes as they pass, so searching leaves parts of the tree open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using NetUIResources;

namespace OperatorUI {
    public class TreeListSearch : UserControl {
        /// <summary>
        /// Set only by the text-changed handler: true when the last search from the top found a
        /// match. ShowFindMessage reads it.
        /// </summary>
        private bool FFindFound;
        /// <summary>
        /// The tree being searched. It is supplied from outside through Tree and is not disposed
        /// here.
        /// </summary>
        private TreeView FTreeView;
        private IContainer components;
        private Button btnFindNext;
        private Button btnFindPrev;
        private TextBox edtFindText;
        private PictureBox pictureBox1;
        /// <summary>
        /// Created in the field initializer so it already exists when the constructor assigns the
        /// button tips.
        /// </summary>
        private ToolTip searchButtonsToolTip = new ToolTip();

        public TreeView Tree
        {
            get
            {
                return FTreeView;
            }
            set
            {
                FTreeView = value;
            }
        }

        public TreeListSearch() {
            InitializeComponent();

            // The tips are assigned after InitializeComponent because the buttons are created
            // there. The texts are loaded by key through ResStringLoader.
            searchButtonsToolTip.SetToolTip(btnFindPrev, ResStringLoader.LoadString("SearchBack"));
            searchButtonsToolTip.SetToolTip(btnFindNext, ResStringLoader.LoadString("SearchForward"));
        }

        /// <summary>
        /// Searches from the top on every keystroke. The colour and FFindFound show whether any
        /// node matches.
        /// </summary>
        private void edtFindText_TextChanged(object sender, EventArgs e) {
            if (Tree != null) {
                if (SelectTreeNode(edtFindText.Text, null, true)) {
                    edtFindText.BackColor = Color.White;
                    FFindFound = true;
                } else {
                    edtFindText.BackColor = Color.LightCoral;
                    FFindFound = false;
                }
            }
        }

        private void btnFindPrev_Click(object sender, EventArgs e) {
            // When nothing lies before the selection, the search wraps round to the end of the
            // tree.
            if (Tree != null)
                if (!SelectTreeNode(edtFindText.Text, Tree.SelectedNode, false))
                    SelectTreeNode(edtFindText.Text, null, false);
        }

        private void btnFindNext_Click(object sender, EventArgs e) {
            // When nothing lies after the selection, the search restarts from the top and
            // refreshes the match colour.
            if (Tree != null)
                if (!SelectTreeNode(edtFindText.Text, Tree.SelectedNode, true))
                    edtFindText_TextChanged(this, null);
        }

        /// <summary>
        /// Chooses between two information boxes. When the last typed search matched, the wording
        /// depends on the direction; otherwise a fixed not-found message is shown.
        /// </summary>
        private void ShowFindMessage(bool _forward) {
            if (FFindFound)
                MessageBox.Show("Достигнут" + (_forward ? " конец" : "о начало") + " списка", "Поиск", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Искомый текст не найден", "Поиск", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The search starts after _node, never at it, so passing null searches from the top (or
        /// from the bottom when going back). Empty text matches the first node visited.
        /// </summary>
        private bool SelectTreeNode(string _line, TreeNode _node, bool _forward) {
            // The result stays false when the walk runs off the tree without a match, and the
            // selection is then left unchanged.
            bool _result = false;
            {
                TreeNode _candidate = _forward ? GetNextNode(_node) : GetPrevNode(_node);
                while (_candidate != null) {
                    // Passing false makes the match ignore case. For example, "pump" matches the
                    // node "Main PUMP 2".
                    if (StringContaines(_candidate.Text, _line, false)) {
                        Tree.SelectedNode = _candidate;
                        Tree.SelectedNode.EnsureVisible();
                        // Focus goes back to the text box so typing continues after the tree
                        // selection changes.
                        edtFindText.Focus();
                        _result = true;
                        break;
                    }
                    _candidate = _forward ? GetNextNode(_candidate) : GetPrevNode(_candidate);
                }
            }
            return _result;
        }

        /// <summary>
        /// Steps in pre-order: first child, then next sibling, then the next sibling of the nearest
        /// ancestor that has one. A null start gives the first root; null means the end of the
        /// tree. Collapsed nodes are expanded so their children get searched, and they stay
        /// expanded.
        /// </summary>
        private TreeNode GetNextNode(TreeNode _node) {
            // Example with roots A (children A1, A2) and B. From A2, which has no child and no
            // next sibling, GetNextParent climbs to A and returns its sibling B.
            TreeNode _result = null;
            if (_node != null) {
                if (_node.Nodes.Count > 0) {
                    if (!_node.IsExpanded)
                        _node.Expand();
                    _result = _node.FirstNode;
                } else if (_node.NextNode != null)
                    _result = _node.NextNode;
                else if (_node.Parent != null)
                    _result = GetNextParent(_node);
            } else {
                // An empty tree gives null, so SelectTreeNode stops at once.
                if (Tree.Nodes.Count > 0)
                    _result = Tree.Nodes[0];
            }
            return _result;
        }

        /// <summary>
        /// Follows LastNode downward, expanding each node on the way, and returns the deepest last
        /// leaf. A leaf returns itself and null returns null. For example, B with children B1 and
        /// B2, where B2 holds B2a, gives B2a.
        /// </summary>
        private TreeNode GetLastChild(TreeNode _node) {
            TreeNode result = null;
            if (_node != null) {
                if (_node.Nodes.Count > 0) {
                    if (!_node.IsExpanded)
                        _node.Expand();
                    result = GetLastChild(_node.LastNode);
                } else
                    result = _node;
            }
            return result;
        }

        /// <summary>
        /// Climbs through ancestors until one has a next sibling. When a root has no next sibling,
        /// it returns null, which marks the end of the pre-order walk.
        /// </summary>
        private TreeNode GetNextParent(TreeNode _node) {
            TreeNode _result = null;
            if (_node != null) {
                if (_node.NextNode != null)
                    _result = _node.NextNode;
                else if (_node.Parent != null)
                    _result = GetNextParent(_node.Parent);
            }
            return _result;
        }

        /// <summary>
        /// Reverse of GetNextNode: the deepest last descendant of the previous sibling, else the
        /// parent. A null start gives the deepest last node of the whole tree.
        /// </summary>
        private TreeNode GetPrevNode(TreeNode _node) {
            TreeNode _result = null;
            if (_node != null) {
                if (_node.PrevNode != null)
                    _result = GetLastChild(_node.PrevNode);
                else if (_node.Parent != null)
                    _result = _node.Parent;
            } else {
                if (Tree.Nodes.Count > 0)
                    _result = GetLastChild(Tree.Nodes[Tree.Nodes.Count - 1]);
            }
            return _result;
        }

        /// <summary>
        /// Moves the referenced counter one step up or down and returns the new value. For example,
        /// 3 becomes 4 going forward and 2 going back.
        /// </summary>
        private int GetNextI(ref int _i, bool _forward) {
            _i = _forward ? _i + 1 : _i - 1;
            return _i;
        }

        /// <summary>
        /// When _case is false, both strings are lower-cased before the substring test. An empty
        /// _toCheck is contained in any string, so it matches.
        /// </summary>
        private bool StringContaines(string _src, string _toCheck, bool _case) {
            if (_case)
                return _src.Contains(_toCheck);
            else
                return _src.ToLower().Contains(_toCheck.ToLower());
        }

        /// <summary>
        /// Clicks on the inner controls are reported as focus on the whole search bar.
        /// </summary>
        private void trwItems_MouseDown(object sender, MouseEventArgs e) {
            OnGotFocus(EventArgs.Empty);
        }

        /// <summary>
        /// Enter acts as Find Next. All other keys pass through with no effect.
        /// </summary>
        private void edtFindText_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Return:
                    btnFindNext_Click(this, null);
                    break;
            }
        }

        /// <summary>
        /// The designer components container is disposed only on an explicit dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the bar: an icon at the left, a text box that stretches with the width, and two
        /// buttons anchored bottom-right. Every inner control also routes MouseDown to
        /// trwItems_MouseDown.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeListSearch));
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnFindPrev = new System.Windows.Forms.Button();
            this.edtFindText = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFindNext
            // 
            this.btnFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindNext.FlatAppearance.BorderSize = 0;
            this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFindNext.Image = ((System.Drawing.Image)(resources.GetObject("btnFindNext.Image")));
            this.btnFindNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFindNext.Location = new System.Drawing.Point(595, 0);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(27, 22);
            this.btnFindNext.TabIndex = 9;
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            this.btnFindNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trwItems_MouseDown);
            // 
            // btnFindPrev
            // 
            this.btnFindPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindPrev.FlatAppearance.BorderSize = 0;
            this.btnFindPrev.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFindPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnFindPrev.Image")));
            this.btnFindPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFindPrev.Location = new System.Drawing.Point(568, 0);
            this.btnFindPrev.Name = "btnFindPrev";
            this.btnFindPrev.Size = new System.Drawing.Size(26, 22);
            this.btnFindPrev.TabIndex = 8;
            this.btnFindPrev.UseVisualStyleBackColor = true;
            this.btnFindPrev.Click += new System.EventHandler(this.btnFindPrev_Click);
            this.btnFindPrev.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trwItems_MouseDown);
            // 
            // edtFindText
            // 
            this.edtFindText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edtFindText.Location = new System.Drawing.Point(27, 1);
            this.edtFindText.Name = "edtFindText";
            this.edtFindText.Size = new System.Drawing.Size(540, 20);
            this.edtFindText.TabIndex = 6;
            this.edtFindText.TextChanged += new System.EventHandler(this.edtFindText_TextChanged);
            this.edtFindText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtFindText_KeyDown);
            this.edtFindText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trwItems_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // TreeListSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.btnFindPrev);
            this.Controls.Add(this.edtFindText);
            this.Name = "TreeListSearch";
            this.Size = new System.Drawing.Size(622, 22);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
