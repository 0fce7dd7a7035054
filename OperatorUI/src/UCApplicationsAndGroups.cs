/*
 * Shows application groups as top-level tree nodes with their applications as child nodes, and
 * lets the user add, rename, edit, move and delete them through DesktopLoggerDataServiceDalc.
 * UpdateList reloads groups and applications into m_list as UiGroup and UiApp wrappers and builds
 * a color swatch per group. UpdateTreeView then rebuilds the nodes, keeping only names that match
 * the filter box's search string. Each handler that changes data saves it, sets
 * m_selectedNodeName, calls UpdateList so the rebuilt tree reselects that node by name, then
 * clears the name. A local group with id 0 (m_uiNoGroup) holds applications that have no group,
 * and id 0 is turned into a null group id before saving.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErrorsHandling;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using MMiscLib;
using NetUIResources;
using OperatorUI.Extensions;
using QMCommon.BasicControls;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls;
using static OperatorUI.UCApplicationGroups;
using Application = RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.Application;

#endregion

namespace OperatorUI
{
	public partial class UCApplicationsAndGroups : UserControl
	{
		/// <summary>
		/// Side of the square group swatch in pixels; CreateBitmap keeps a 3 pixel margin, so 16
		/// gives a 10x10 filled square.
		/// </summary>
		private const int ImageSize = 16;

		/// <summary>
		/// Wraps one ApplicationGroup with the UiApp list shown under it; Name, Color and
		/// Description are read from Tag on each access, so changes to Tag appear at the next tree
		/// rebuild.
		/// </summary>
		private class UiGroup
		{
			private ApplicationGroup m_tag;
			private List<UiApp> m_apps;

			public UiGroup(ApplicationGroup dalcGroup)
			{
				m_tag = dalcGroup;
				m_apps = new List<UiApp>();
			}

			public ApplicationGroup Tag
			{
				get { return m_tag; }
			}

			public string Name
			{
				get { return Tag.Name; }
			}

			public List<UiApp> Apps
			{
				get { return m_apps; }
			}

			public Color Color
			{
				get { return Tag.GroupColor; }
			}

			public string Description
			{
				get { return Tag.Description; }
			}

			/// <summary>
			/// Does not change the app's UiGroup back reference; UiApp.Move updates both sides
			/// together.
			/// </summary>
			public void AddApp(UiApp app)
			{
				m_apps.Add(app);
			}

			public void RemoveApp(UiApp app)
			{
				m_apps.Remove(app);
			}

			public void Clear()
			{
				m_apps.Clear();
			}
		}

		private class UiApp
		{
			private readonly Application m_tag;
			private UiGroup m_group;

			public UiApp(Application app, UiGroup group)
			{
				m_tag = app;
				m_group = group;
			}

			public Application Tag
			{
				get { return m_tag; }
			}

			public string Name
			{
				get { return Tag.Name; }
			}

			public string ProcessFilename
			{
				get { return Tag.ProcessFileName; }
			}

			public UiGroup UiGroup
			{
				get { return m_group; }
			}

			/// <summary>
			/// Returns false without changes when the app is already in the target group, which
			/// lets the drag-drop handler skip saving and reloading. Only the in-memory lists
			/// change here; callers must persist the move.
			/// </summary>
			public bool Move(UiGroup group)
			{
				if (m_group == group)
					return false;

				m_group.RemoveApp(this);
				group.AddApp(this);

				m_group = group;

				return true;
			}
		}


		/// <summary>
		/// Kept as the same object across reloads (UpdateList clears and re-adds it), so handlers
		/// can compare node tags with it by reference. Left null when built in the designer.
		/// </summary>
		private readonly UiGroup m_uiNoGroup;

		/// <summary>
		/// Every group, the no-group wrapper first, as loaded by the last UpdateList; the tree, the
		/// name checks and the lists handed to edit forms all read from it.
		/// </summary>
		private readonly List<UiGroup> m_list = new List<UiGroup>();
		/// <summary>
		/// Swatches keyed by group name, looked up again in InsertNodes.
		/// </summary>
		private readonly ImageList m_imageList = new ImageList();
		/// <summary>
		/// TreeView.Nodes.Find matches TreeNode.Name, which InsertNodes sets only on application
		/// nodes.
		/// </summary>
		private string m_selectedNodeName;


		public UCApplicationsAndGroups()
		{
			InitializeComponent();
			// In the designer the data service is never queried and m_uiNoGroup stays null.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			// Id 0 is what UpdateList gives applications whose Group is null, so they land under
			// this group.
			var noGroup = new ApplicationGroup
							  {
								  ApplicationGroupId = 0,
								  Name = DesktopLoggerUiHelper.NameForDefaultGroup,
								  GroupColor = DesktopLoggerUiHelper.ColorForDefaultGroup
							  };

			m_uiNoGroup = new UiGroup(noGroup);
		}

		public void UpdateList()
		{
			ICollection<ApplicationGroup> dalcGroups = DesktopLoggerDataServiceDalc.Instance.GetApplicationGroups();
			// The reused no-group wrapper is emptied too, or its applications would be listed
			// twice after a reload.
			m_list.Clear();
			m_uiNoGroup.Clear();

			m_list.Add(m_uiNoGroup);

			foreach (var dalcGroup in dalcGroups)
				m_list.Add(new UiGroup(dalcGroup));

			ICollection<Application> dalcApps = DesktopLoggerDataServiceDalc.Instance.GetApplications();
			foreach (var dalcApp in dalcApps)
			{
				var dalcGroup = dalcApp.Group;
				// An application whose group id matches no loaded group is not added to any list
				// and so is not shown.
				var groupId = dalcGroup == null ? 0 : dalcGroup.ApplicationGroupId;
				UiGroup group = m_list.FirstOrDefault(f => f.Tag.ApplicationGroupId == groupId);
				if (group != null)
					group.AddApp(new UiApp(dalcApp, group));
			}

			// Swatches are rebuilt from scratch so renamed, new or deleted groups get the right
			// keys.
			m_imageList.Images.Clear();
			m_imageList.ImageSize = new Size(ImageSize, ImageSize);
			foreach (UiGroup group in m_list)
				m_imageList.Images.Add(group.Name, CreateBitmap(group.Color, ImageSize, ImageSize));

			treeView.ImageList = m_imageList;

			// Reapplies the current search text so a reload keeps the user's filter.
			UpdateTreeView(ucFilterBox.SearchString);
		}


		/// <summary>
		/// The filter box is bound to ultraGrid, but the SearchOverride subscription sends its
		/// search text to UpdateTreeView; the subscription is removed when the parent form closes.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			ucFilterBox.Initialize(ultraGrid);
			ucFilterBox.SearchOverride += SearchOverride;
			UpdateList();
			var form = FindForm();
			form.FormClosing += FormClosing;
		}

		private void FormClosing(object sender, FormClosingEventArgs e)
		{
			ucFilterBox.SearchOverride -= SearchOverride;
		}

		/// <summary>
		/// For 16x16 the fill covers (3,3) to (13,13), leaving a transparent border around the
		/// color.
		/// </summary>
		private Bitmap CreateBitmap(Color color, int width, int height)
		{
			var bmp = new Bitmap(width, height);
			using (Graphics graph = Graphics.FromImage(bmp))
			{
				using (var coloredBrush = new SolidBrush(color))
				{
					graph.FillRectangle(coloredBrush, 3, 3, width - 6, height - 6);
				}
			}
			return bmp;
		}

		/// <summary>
		/// Only left-button drags of nodes below the root level (applications) start a move; group
		/// nodes cannot be dragged. The TreeNode itself is the drag data that treeView_DragDrop
		/// reads back by type.
		/// </summary>
		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				var node = e.Item as TreeNode;
				if (node == null)
					return;
				if (node.Level == 0)
					return;
				DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}

		private void treeView_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = e.AllowedEffect;
		}

		/// <summary>
		/// Selecting the node under the cursor highlights the current drop target while dragging.
		/// </summary>
		private void treeView_DragOver(object sender, DragEventArgs e)
		{
			var point = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode hitNode = treeView.GetNodeAt(point);
			treeView.SelectedNode = hitNode;
			NativeMethods.Scroll(treeView);
		}

		/// <summary>
		/// Dropping on an item or on one of its own descendants does nothing.
		/// </summary>
		private void treeView_DragDrop(object sender, DragEventArgs e)
		{
			var point = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode hitNode = treeView.GetNodeAt(point);
			var itemNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
			if (itemNode == null || hitNode == null)
				return;
			if (itemNode.Equals(hitNode))
				return;
			if (ContainsNode(itemNode, hitNode))
				return;

			// Climbs to the root group, so dropping app A onto app B in group G moves A into G.
			while (hitNode.Level != 0)
				hitNode = hitNode.Parent;

			if (e.Effect == DragDropEffects.Move)
			{
				var uiApp = itemNode.Tag as UiApp;
				var uiGroup = hitNode.Tag as UiGroup;
				if ((uiApp != null) && (uiGroup != null))
				{
					if (uiApp.Move(uiGroup))
					{
						// The whole list is reloaded from the data service after saving, so the
						// tree shows the stored state.
						SaveAppToDb(uiApp.Tag, uiGroup.Tag.ApplicationGroupId);
						m_selectedNodeName = uiApp.Name;
						UpdateList();

						m_selectedNodeName = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Clicks outside the node's label bounds are ignored. The node is selected first because
		/// the context menu handlers act on treeView.SelectedNode.
		/// </summary>
		private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (!e.Node.Bounds.Contains(e.Location))
				return;
			treeView.SelectedNode = e.Node;
			if (e.Button == MouseButtons.Right)
			{
				if (e.Node.Level == 0)
				{
					// Delete is disabled only for the no-group node; every root node carries a
					// UiGroup tag.
					bool toolStripMenuItemEnabled = (treeView.SelectedNode != null) &&
													(treeView.SelectedNode.Tag is UiGroup) &&
													((UiGroup)treeView.SelectedNode.Tag != m_uiNoGroup);
					toolStripMenuItemGroupDelete.Enabled = toolStripMenuItemEnabled;
					contextMenuStripGroupNode.Show(sender as Control, e.Location);
				}
				else if (e.Node.Level == 1)
				{
					// Old items are unhooked before being discarded. Clearing also removes the
					// designer-added toolStripMenuItemNoGroup; the no-group target comes from
					// m_list like the others.
					foreach (ToolStripItem item in toolStripMenuItemAppMoveTo.DropDownItems)
						item.Click -= MoveToItemOnClick;
					toolStripMenuItemAppMoveTo.DropDownItems.Clear();

					// Offers every group except the app's current one, sorted by name; each item's
					// Tag carries the target UiGroup for MoveToItemOnClick.
					object currentGroup = e.Node.Parent.Tag;
                    var groupsColl = m_list.Where(g => g != currentGroup)
                        .OrderBy(g => g.Name);

					foreach (var group in groupsColl)
					{
						ToolStripItem menuItem = toolStripMenuItemAppMoveTo.DropDownItems.Add(group.Name);
						menuItem.Tag = group;
						menuItem.Click += MoveToItemOnClick;
					}

					contextMenuStripAppNode.Show(sender as Control, e.Location);
				}
			}
		}

		/// <summary>
		/// A double-click edits an application only when its node is already the selected one.
		/// </summary>
		private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (ReferenceEquals(treeView.SelectedNode, e.Node))
			{
				if (e.Node.Level == 1)
					EditApp(e.Node.Tag as UiApp);
			}
		}

		/// <summary>
		/// F2 turns on label editing just for this edit; treeView_AfterLabelEdit turns it off
		/// again. Delete acts only on group nodes, and RemoveGroup ignores the no-group.
		/// </summary>
		private void treeView_KeyUp(object sender, KeyEventArgs e)
		{
			if (treeView.SelectedNode == null)
				return;
			if (e.KeyCode == Keys.F2)
			{
				treeView.LabelEdit = true;
				treeView.SelectedNode.BeginEdit();
			}
			if (e.KeyCode == Keys.Delete)
			{
				if (treeView.SelectedNode.Level == 0)
					RemoveGroup(treeView.SelectedNode.Tag as UiGroup);
			}
		}

		/// <summary>
		/// e.Label is null when the edit was cancelled or left unchanged, which the whitespace
		/// check treats as a cancel.
		/// </summary>
		private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			treeView.LabelEdit = false;
			string label = e.Label;
			if (string.IsNullOrWhiteSpace(label) == false)
			{
				if (e.Node.Level == 0)
				{
					if (e.Node.Tag == m_uiNoGroup)
					{
						e.CancelEdit = true;
						return;
					}
					// The name check is case-insensitive and includes this node's own current
					// name, so a case-only rename is rejected too; the message shows e.Node.Text,
					// the old name.
					if (GroupExists(label))
					{
						e.CancelEdit = true;
						MessageBox.Show(string.Format(ResStringLoader.LoadString("UCApplicationAndGroups_ExistsGroupMessage"), e.Node.Text),
										  ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					e.Node.EndEdit(false);
					var uiGroup = (UiGroup)e.Node.Tag;
					uiGroup.Tag.Name = label;
					SaveGroupToBd(uiGroup.Tag);
				}
				else
				{
					if (AppExists(label))
					{
						e.CancelEdit = true;
						MessageBox.Show(string.Format(ResStringLoader.LoadString("UCApplicationAndGroups_ExistsApplicationMessage"), e.Node.Text),
										  ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					e.Node.EndEdit(false);
					var uiApp = (UiApp)e.Node.Tag;
					uiApp.Tag.Name = label;
					SaveAppToDb(uiApp.Tag, uiApp.UiGroup.Tag.ApplicationGroupId);
				}
				// Queues UpdateList to run after this handler returns instead of clearing the
				// tree's nodes while the label edit event is still in progress.
				BeginInvoke(new MethodInvoker(UpdateList));
			}
			else
			{
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// Opens the add menu just under the button's bottom-left corner, converted to screen
		/// coordinates.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			var button = (Button)sender;
			var point = new Point(0, button.Height);
			point = button.PointToScreen(point);
			addContextMenuStrip.Show(point);
		}


		/// <summary>
		/// The result of Move is not checked here; the menu leaves out the app's current group. The
		/// new group id is saved and the list reloaded with the app reselected.
		/// </summary>
		private void MoveToItemOnClick(object sender, EventArgs eventArgs)
		{
			var toolStripMenuItem = (ToolStripMenuItem)sender;
			if (treeView.SelectedNode == null)
				return;
			var uiApp = treeView.SelectedNode.Tag as UiApp;
			var uiGroup = (UiGroup)toolStripMenuItem.Tag;

			if ((uiApp != null) && (uiGroup != null))
			{
				uiApp.Move(uiGroup);
				SaveAppToDb(uiApp.Tag, uiGroup.Tag.ApplicationGroupId);
				
				m_selectedNodeName = uiApp.Name;
				UpdateList();

				m_selectedNodeName = string.Empty;
			}
		}

		/// <summary>
		/// All three context menus share this handler and route by item Name, so each case string
		/// must equal the designer name. Tags are cast with as, so a node of the wrong kind passes
		/// null, which each target method checks for; AddNewApp treats null as the no-group.
		/// </summary>
		private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode selectedNode = treeView.SelectedNode;
			switch (e.ClickedItem.Name)
			{
				case "groupToolStripMenuItem":
					AddNewGroup();
					break;
				case "applicationToolStripMenuItem":
					AddNewApp(null);
					break;
				case "toolStripMenuItemAppEdit":
					if (selectedNode == null)
						break;
					EditApp(selectedNode.Tag as UiApp);
					break;
				case "toolStripMenuItemGroupAddApp":
					if (selectedNode == null)
						break;
					AddNewApp(selectedNode.Tag as UiGroup);
					break;
				case "toolStripMenuItemGroupEdit":
					if (selectedNode == null)
						break;
					EditGroup(selectedNode.Tag as UiGroup);
					break;
				case "toolStripMenuItemGroupDelete":
					if (selectedNode == null)
						break;
					RemoveGroup(selectedNode.Tag as UiGroup);
					break;
			}
		}

		/// <summary>
		/// Runs in place of the filter box's own grid search and filters the tree instead.
		/// </summary>
		private void SearchOverride(object sender, EventArgs<string> e)
		{
			string filterString = e.Value;
			UpdateTreeView(filterString);
		}


		/// <summary>
		/// A group whose name matches shows all its applications; otherwise only matching
		/// applications are shown, and the group is left out if none match. Example: filter
		/// "office" with group Office (3 apps) and Tools (2 apps, one named Office Helper) shows 3
		/// + 1 and reports "4/5".
		/// </summary>
		private void UpdateTreeView(string filterString)
		{
			int count;
			int totalCount;

			count = 0;
			totalCount = m_list
				.SelectMany(s => s.Apps)
				.Count();

			// Suppresses redrawing while every node is removed and re-added.
			treeView.BeginUpdate();
			treeView.Nodes.Clear();
            // The no-group is sorted by name with the others rather than kept first.
            var gruopColl = m_list.OrderBy(gr => gr.Name);

            foreach (UiGroup uigroup in gruopColl)
			{
				if (uigroup.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
				{
					InsertNodes(uigroup);
					count += uigroup.Apps.Count;
				}
				else
				{
					List<UiApp> apps = uigroup.Apps;
					UiApp[] matchingApps = apps.Where(a => a.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase)).ToArray();
					if (matchingApps.Any())
					{
						InsertNodes(uigroup, matchingApps);
						count += matchingApps.Length;
					}
				}
			}
			treeView.EndUpdate();

			ucFilterBox.SearchResultsDetails = string.Format("{0}/{1}", count, totalCount);

			if (string.IsNullOrWhiteSpace(m_selectedNodeName) == false)
			{
				// Searches every level and selects the first node with that name, scrolling it
				// into view.
				var nodes = treeView.Nodes.Find(m_selectedNodeName, true);
				if (nodes.Length > 0)
				{
					treeView.SelectedNode = nodes[0];
					treeView.SelectedNode.EnsureVisible();
				}
			}
		}


		private void InsertNodes(UiGroup gr, IEnumerable<UiApp> apps = null)
		{
			// Index of the group's swatch, or -1 when no image has that key.
			int key = m_imageList.Images.IndexOfKey(gr.Name);
			// A null apps argument means all of the group's applications.
			IEnumerable<UiApp> appsColl = apps ?? gr.Apps ?? Enumerable.Empty<UiApp>();
			IEnumerable<UiApp> sourceTreeNodes = appsColl.OrderBy(app => app.Name).ToArray();

			IEnumerable<TreeNode> appsOrdered = sourceTreeNodes.Select(app => new TreeNode(app.Name, 0x7fff, 0x7fff)
													 {
														 Name = app.Name,
														 Tag = app,
														 ToolTipText = app.ProcessFilename
													 }).ToArray();

			var groupNode = new TreeNode(gr.Name, key, key, appsOrdered.ToArray())
								{
									Tag = gr,
									ToolTipText = gr.Description
								};

			// Groups are added expanded, so their applications are visible after each rebuild.
			groupNode.Expand();
			treeView.Nodes.Add(groupNode);
		}


		/// <summary>
		/// True when node lies below ancestor, found by walking node's parents.
		/// </summary>
		private bool ContainsNode(TreeNode ancestor,
								  TreeNode node)
		{
			if (node == null)
				return false;

			if (node.Parent == null)
				return false;

			if (node.Parent.Equals(ancestor))
				return true;

			return ContainsNode(ancestor, node.Parent);
		}

		/// <summary>
		/// The reload in finally runs even when adding fails, so the tree shows what was stored
		/// either way.
		/// </summary>
		private void AddNewGroup()
		{
			var form = new FormEditApplicationGroup {Group = new ApplicationGroup(), Groups = m_list.Select(s=>s.Tag).ToList()};
			if (form.ShowDialog() == DialogResult.OK)
			{
				ApplicationGroup dalcGroup = form.Group;
				try
				{
					DesktopLoggerDataServiceDalc.Instance.AddApplicationGroup(dalcGroup.Name, dalcGroup.Description,
																			  dalcGroup.GroupColor);
				}
				catch (Exception err)
				{
					Errors.LogAndShow(Errors.Modules.DesktopLogger, err);
				}
				finally
				{
					m_selectedNodeName = dalcGroup.Name;
					UpdateList();

					m_selectedNodeName = string.Empty;
				}
			}
		}

		/// <summary>
		/// The no-group exists only in this control, so it cannot be edited; the form's result is
		/// saved by its ApplicationGroupId.
		/// </summary>
		private void EditGroup(UiGroup uiGroup)
		{
		    if (uiGroup == null || uiGroup.Tag == null || uiGroup == m_uiNoGroup)
		    {
		        return;
		    }

		    var form = new FormEditApplicationGroup { Group = uiGroup.Tag, Groups = m_list.Select(s => s.Tag).ToList() };
		    if (form.ShowDialog() == DialogResult.OK)
		    {
		        ApplicationGroup dalcGroup = form.Group;
		        SaveGroupToBd(dalcGroup);
		        m_selectedNodeName = dalcGroup.Name;
		        UpdateList();

		        m_selectedNodeName = string.Empty;
		    }
		}

		/// <summary>
		/// Errors are logged and shown but not rethrown, so callers go on to reload.
		/// </summary>
		private void SaveGroupToBd(ApplicationGroup dalcGroup)
		{
			try
			{
				DesktopLoggerDataServiceDalc.Instance.UpdateApplicationGroup(dalcGroup.ApplicationGroupId, dalcGroup.Name,
																	  dalcGroup.Description, dalcGroup.GroupColor);
			}
			catch (Exception err)
			{
				Errors.LogAndShow(Errors.Modules.DesktopLogger, err);
			}
		}

		/// <summary>
		/// Confirmation text uses the selected node's label; both callers act on the selected node.
		/// The no-group is skipped without a message.
		/// </summary>
		private void RemoveGroup(UiGroup uiGroup)
		{
			if (uiGroup == null || uiGroup.Tag == null)
			{
				return;
			}
			if (uiGroup != m_uiNoGroup)
			{
			    var result = MessageBox.Show(string.Format(ResStringLoader.LoadString("UCApplicationAndGroups_DeleteGroupMessage"), treeView.SelectedNode.Text),
                                              ResStringLoader.LoadString("InformationCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			    if (result != DialogResult.Yes)
			    {
			        return;
			    }

				try
				{
					// Each application is first moved to no group; SaveAppToDb catches its own
					// errors, so a failed move does not stop the group delete.
					foreach (UiApp app in uiGroup.Apps)
						SaveAppToDb(app.Tag, m_uiNoGroup.Tag.ApplicationGroupId);

					DesktopLoggerDataServiceDalc.Instance.DeleteApplicationGroup(uiGroup.Tag.ApplicationGroupId);
				    
				}
				catch(Exception err)
				{
               string errMsg = String.Format(ResStringLoader.LoadString("UCApplicationGroups_CannotDeleteGroupMessage"), uiGroup.Name);
                   Errors.LogError(ResStringLoader.LoadString("ERROR"), errMsg, err);
                   MessageBox.Show(errMsg,
                   ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
				}
				finally
				{
					// Reloading in finally refreshes the tree whether the delete succeeded or not.
					UpdateList();
				}
			}
		}

		/// <summary>
		/// A null group preselects the no-group in the form.
		/// </summary>
		private void AddNewApp(UiGroup uiGroup)
		{
			var form = new FormEditApplication();
			
				form.Application = new Application();
				form.Groups = GetGroups();
				form.Applications = GetApplications();
				UiGroup group = uiGroup ?? m_uiNoGroup;
				form.GroupId = group.Tag.ApplicationGroupId;

				if (form.ShowDialog() == DialogResult.OK)
				{
					Application dalcApp = form.Application;
					int? groupId = form.GroupId;
					try
					{
						 // Id 0 is the local no-group, stored as a null group id.
						 if (groupId == m_uiNoGroup.Tag.ApplicationGroupId)
							groupId = null;
						DesktopLoggerDataServiceDalc.Instance.AddApplication(dalcApp.Name, dalcApp.ProcessFileName,
																	  groupId);
					}
					catch (Exception err)
					{
						Errors.LogAndShow(Errors.Modules.DesktopLogger, err);
					}
					finally
					{
						m_selectedNodeName = dalcApp.Name;
						UpdateList();

						m_selectedNodeName = string.Empty;
					}
				}
			
		}

		/// <summary>
		/// Applications with ApplicationId 0 are not opened for editing; otherwise the existing
		/// Application object is handed to the form, with its current group preselected.
		/// </summary>
		private void EditApp(UiApp uiApp)
		{
		    if (uiApp == null || uiApp.Tag == null)
		    {
		        return;
		    }

		    Application dalcApp = uiApp.Tag;
			if (dalcApp.ApplicationId != 0)
			{
				var form = new FormEditApplication();

				    form.Application = dalcApp;
				    form.Groups = GetGroups();
				    form.Applications = GetApplications();
				    form.GroupId = dalcApp.Group != null ? dalcApp.Group.ApplicationGroupId : m_uiNoGroup.Tag.ApplicationGroupId;

				    if (form.ShowDialog() == DialogResult.OK)
				    {
				        dalcApp = form.Application;
				        int? groupId = form.GroupId;
				        SaveAppToDb(dalcApp, groupId);
				        m_selectedNodeName = dalcApp.Name;
				        UpdateList();

				        m_selectedNodeName = string.Empty;
				    }
				
			}
		}

		/// <summary>
		/// A group id equal to the no-group's id 0 is stored as null; null stays null. Errors are
		/// logged and shown, not rethrown.
		/// </summary>
		private void SaveAppToDb(Application app, int? groupId)
		{
			try
			{
				if (groupId == m_uiNoGroup.Tag.ApplicationGroupId)
					groupId = null;
				DesktopLoggerDataServiceDalc.Instance.UpdateApplication(app.ApplicationId, app.Name, app.ProcessFileName,
																 groupId);
			}
			catch (Exception err)
			{
				Errors.LogAndShow(Errors.Modules.DesktopLogger, err);
			}
		}

		/// <summary>
		/// Flattens all applications in m_list, in group then list order, for the edit form.
		/// </summary>
		private List<Application> GetApplications()
		{
			return m_list.SelectMany(s => s.Apps)
				.Select(s => s.Tag)
				.ToList();
		}

		/// <summary>
		/// Includes the no-group, so the form's group list can offer id 0.
		/// </summary>
		private List<Group> GetGroups()
		{
			return m_list.Select(s => new Group(s.Tag))
				.ToList();
		}

		/// <summary>
		/// Case-insensitive match against every application in every group.
		/// </summary>
		private bool AppExists(string label)
		{
			return m_list
				.SelectMany(gr => gr.Apps)
				.Any(app => string.Equals(app.Name, label, StringComparison.InvariantCultureIgnoreCase));
		}

		private bool GroupExists(string label)
		{
			return m_list
				.Any(gr => string.Equals(gr.Name, label, StringComparison.InvariantCultureIgnoreCase));
		}
	}
}
