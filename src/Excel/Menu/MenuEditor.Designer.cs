namespace LormeDor.Plugin.Back.Excel.Menu
{
	public partial class MenuEditor : DevExpress.XtraEditors.XtraUserControl
	{
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LormeDor.Plugin.Back.Excel.Menu.MenuEditor));
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.layoutControlTop = new DevExpress.XtraLayout.LayoutControl();
            this.buttonActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu();
            this.barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.groupControlUploadMenu = new DevExpress.XtraEditors.GroupControl();
            this.treeListExternalHierarchy = new DevExpress.XtraTreeList.TreeList();
            this.clmnOrder = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmnProduct = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bindingSourceTreeItems = new System.Windows.Forms.BindingSource();
            this.bindingSource = new System.Windows.Forms.BindingSource();
            this.imageListTree = new System.Windows.Forms.ImageList();
            this.btnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.searchControl = new LormeDor.Plugin.Back.Excel.SST.ExternalHierarchyEditorSearchControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlBottom = new DevExpress.XtraLayout.LayoutControl();
            this.groupControlNomenclature = new DevExpress.XtraEditors.GroupControl();
            this.panelNomenclature = new DevExpress.XtraEditors.PanelControl();
            this.btnAddSelectedProducts = new DevExpress.XtraEditors.SimpleButton();
            this.buttonForceUpload = new DevExpress.XtraEditors.SimpleButton();
            this.btnOrderDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnOrderUp = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupBottom = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNomenclature = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBtnSaveAndClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemNavigateToNomenclature = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTop)).BeginInit();
            this.layoutControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUploadMenu)).BeginInit();
            this.groupControlUploadMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListExternalHierarchy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTreeItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.layoutControlBottom.BeginInit();
            this.layoutControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNomenclature)).BeginInit();
            this.groupControlNomenclature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNomenclature)).BeginInit();
            this.panelNomenclature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNomenclature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnSaveAndClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
            this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.layoutControlTop);
            resources.ApplyResources(this.splitContainerControl.Panel1, "splitContainerControl.Panel1");
            this.splitContainerControl.Panel2.Controls.Add(this.layoutControlBottom);
            resources.ApplyResources(this.splitContainerControl.Panel2, "splitContainerControl.Panel2");
            this.splitContainerControl.SplitterPosition = 426;
            this.layoutControlTop.AllowCustomization = false;
            this.layoutControlTop.Controls.Add(this.buttonActions);
            this.layoutControlTop.Controls.Add(this.groupControlUploadMenu);
            this.layoutControlTop.Controls.Add(this.btnPrintReport);
            this.layoutControlTop.Controls.Add(this.searchControl);
            this.layoutControlTop.Controls.Add(this.btnDelete);
            this.layoutControlTop.Controls.Add(this.btnOrderDown);
            this.layoutControlTop.Controls.Add(this.btnOrderUp);
            resources.ApplyResources(this.layoutControlTop, "layoutControlTop");
            this.layoutControlTop.Name = "layoutControlTop";
            this.layoutControlTop.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(997, 221, 250, 350);
            this.layoutControlTop.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControlTop.Root = this.layoutControlGroup1;
            this.buttonActions.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.buttonActions.DropDownControl = this.popupMenuActions;
            resources.ApplyResources(this.buttonActions, "buttonActions");
            this.buttonActions.MenuManager = this.barManager;
            this.buttonActions.Name = "buttonActions";
            this.buttonActions.StyleController = this.layoutControlTop;
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCollapse)});
            this.popupMenuActions.Manager = this.barManager;
            this.popupMenuActions.Name = "popupMenuActions";
            resources.ApplyResources(this.barButtonItemExpand, "barButtonItemExpand");
            this.barButtonItemExpand.Id = 0;
            this.barButtonItemExpand.Name = "barButtonItemExpand";
            this.barButtonItemExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExpand_ItemClick);
            resources.ApplyResources(this.barButtonItemCollapse, "barButtonItemCollapse");
            this.barButtonItemCollapse.Id = 1;
            this.barButtonItemCollapse.Name = "barButtonItemCollapse";
            this.barButtonItemCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCollapse_ItemClick);
            this.barManager.DockingEnabled = false;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemExpand,
            this.barButtonItemCollapse});
            this.barManager.MaxItemId = 2;
            this.groupControlUploadMenu.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("groupControlUploadMenu.Appearance.BorderColor")));
            this.groupControlUploadMenu.Appearance.Options.UseBorderColor = true;
            this.groupControlUploadMenu.AppearanceCaption.BorderColor = ((System.Drawing.Color)(resources.GetObject("groupControlUploadMenu.AppearanceCaption.BorderColor")));
            this.groupControlUploadMenu.AppearanceCaption.Options.UseBorderColor = true;
            this.groupControlUploadMenu.Controls.Add(this.treeListExternalHierarchy);
            resources.ApplyResources(this.groupControlUploadMenu, "groupControlUploadMenu");
            this.groupControlUploadMenu.Name = "groupControlUploadMenu";
            this.treeListExternalHierarchy.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmnOrder,
            this.clmnName,
            this.clmnProduct});
            this.treeListExternalHierarchy.DataSource = this.bindingSourceTreeItems;
            resources.ApplyResources(this.treeListExternalHierarchy, "treeListExternalHierarchy");
            this.treeListExternalHierarchy.KeyFieldName = "Id";
            this.treeListExternalHierarchy.Name = "treeListExternalHierarchy";
            this.treeListExternalHierarchy.OptionsBehavior.Editable = false;
            this.treeListExternalHierarchy.OptionsBehavior.ImmediateEditor = false;
            this.treeListExternalHierarchy.OptionsMenu.EnableColumnMenu = false;
            this.treeListExternalHierarchy.OptionsMenu.EnableFooterMenu = false;
            this.treeListExternalHierarchy.OptionsSelection.MultiSelect = true;
            this.treeListExternalHierarchy.ParentFieldName = "ParentId";
            this.treeListExternalHierarchy.StateImageList = this.imageListTree;
            this.treeListExternalHierarchy.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeListExternalHierarchy_GetStateImage);
            this.treeListExternalHierarchy.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.treeListExternalHierarchy_CompareNodeValues);
            this.treeListExternalHierarchy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeListExternalHierarchy_KeyUp);
            this.treeListExternalHierarchy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeListExternalHierarchy_MouseClick);
            this.treeListExternalHierarchy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeListExternalHierarchy_MouseDoubleClick);
            resources.ApplyResources(this.clmnOrder, "clmnOrder");
            this.clmnOrder.FieldName = "Order";
            this.clmnOrder.Name = "clmnOrder";
            this.clmnOrder.OptionsColumn.AllowEdit = false;
            this.clmnOrder.OptionsColumn.AllowFocus = false;
            this.clmnOrder.OptionsColumn.AllowMove = false;
            this.clmnOrder.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.clmnOrder.OptionsColumn.AllowSort = false;
            resources.ApplyResources(this.clmnName, "clmnName");
            this.clmnName.FieldName = "FullName";
            this.clmnName.Name = "clmnName";
            this.clmnName.OptionsColumn.AllowEdit = false;
            this.clmnName.OptionsColumn.AllowFocus = false;
            this.clmnName.OptionsColumn.AllowMove = false;
            this.clmnName.OptionsColumn.AllowMoveToCustomizationForm = false;
            resources.ApplyResources(this.clmnProduct, "clmnProduct");
            this.clmnProduct.FieldName = "ProductName";
            this.clmnProduct.Name = "clmnProduct";
            this.clmnProduct.OptionsColumn.AllowEdit = false;
            this.clmnProduct.OptionsColumn.AllowFocus = false;
            this.clmnProduct.OptionsColumn.AllowMove = false;
            this.clmnProduct.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.bindingSourceTreeItems.DataMember = "TreeItems";
            this.bindingSourceTreeItems.DataSource = this.bindingSource;
            this.bindingSource.DataSource = typeof(LormeDor.Plugin.Back.Excel.Menu.ExternalHierarchyEditorModel);
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "dish.png");
            this.imageListTree.Images.SetKeyName(1, "folder.png");
            resources.ApplyResources(this.btnPrintReport, "btnBarcodeExport");
            this.btnPrintReport.Name = "btnBarcodeExport";
            this.btnPrintReport.Text = "Печать отчета";
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            resources.ApplyResources(this.searchControl, "searchControl");
            this.searchControl.Name = "searchControl";
            this.searchControl.TreeList = null;
            this.btnDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.StyleController = this.layoutControlTop;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnOrderDown.Image = global::LormeDor.Plugin.Back.Excel.Properties.Resources.Down;
            this.btnOrderDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.btnOrderDown, "btnOrderDown");
            this.btnOrderDown.Name = "btnOrderDown";
            this.btnOrderDown.StyleController = this.layoutControlTop;
            this.btnOrderDown.Click += new System.EventHandler(this.btnOrderDown_Click);
            this.btnOrderUp.Image = global::LormeDor.Plugin.Back.Excel.Properties.Resources.Up;
            this.btnOrderUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.btnOrderUp, "btnOrderUp");
            this.btnOrderUp.Name = "btnOrderUp";
            this.btnOrderUp.StyleController = this.layoutControlTop;
            this.btnOrderUp.Click += new System.EventHandler(this.btnOrderUp_Click);
            this.layoutControlItem8.Control = this.btnOrderDown;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(347, 0);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(30, 24);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(30, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem8.Size = new System.Drawing.Size(30, 29);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            this.layoutControlItem9.Control = this.btnOrderUp;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(377, 0);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(30, 24);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(30, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem9.Size = new System.Drawing.Size(30, 29);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem2,
            this.layoutControlItem11,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.emptySpaceItem1,
            this.layoutControlItem3,
            this.layoutControlItem15});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 1);
            this.layoutControlGroup1.Size = new System.Drawing.Size(923, 426);
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem4.Control = this.btnDelete;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(247, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(120, 24);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(100, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(100, 29);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            this.layoutControlItem6.Control = this.searchControl;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(527, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 29);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(60, 29);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
            this.layoutControlItem6.Size = new System.Drawing.Size(240, 29);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(817, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(80, 24);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(65, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(65, 29);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem15.Control = this.btnPrintReport;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(755, 0);
            this.layoutControlItem15.MaxSize = new System.Drawing.Size(120, 24);
            this.layoutControlItem15.MinSize = new System.Drawing.Size(120, 24);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem15.Size = new System.Drawing.Size(65, 29);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextToControlDistance = 0;
            this.layoutControlItem15.TextVisible = false;
            this.layoutControlItem11.Control = this.groupControlUploadMenu;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.FillControlToClientArea = false;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 1, 2);
            this.layoutControlItem11.Size = new System.Drawing.Size(917, 388);
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(767, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(50, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(50, 29);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.Control = this.buttonActions;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(407, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(120, 24);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(92, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(120, 29);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlBottom.AllowCustomization = false;
            this.layoutControlBottom.Controls.Add(this.groupControlNomenclature);
            resources.ApplyResources(this.layoutControlBottom, "layoutControlBottom");
            this.layoutControlBottom.Name = "layoutControlBottom";
            this.layoutControlBottom.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(153, 298, 250, 350);
            this.layoutControlBottom.Root = this.layoutControlGroupBottom;
            this.groupControlNomenclature.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("groupControlNomenclature.Appearance.BorderColor")));
            this.groupControlNomenclature.Appearance.Options.UseBorderColor = true;
            this.groupControlNomenclature.AppearanceCaption.BorderColor = ((System.Drawing.Color)(resources.GetObject("groupControlNomenclature.AppearanceCaption.BorderColor")));
            this.groupControlNomenclature.AppearanceCaption.Options.UseBorderColor = true;
            this.groupControlNomenclature.Controls.Add(this.panelNomenclature);
            resources.ApplyResources(this.groupControlNomenclature, "groupControlNomenclature");
            this.groupControlNomenclature.Name = "groupControlNomenclature";
            this.panelNomenclature.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNomenclature.Controls.Add(this.btnAddSelectedProducts);
            resources.ApplyResources(this.panelNomenclature, "panelNomenclature");
            this.panelNomenclature.Name = "panelNomenclature";
            resources.ApplyResources(this.btnAddSelectedProducts, "btnAddSelectedProducts");
            this.btnAddSelectedProducts.Name = "btnAddSelectedProducts";
            this.btnAddSelectedProducts.Click += new System.EventHandler(this.btnAddSelectedProducts_Click);
            resources.ApplyResources(this.layoutControlGroupBottom, "layoutControlGroupBottom");
            this.layoutControlGroupBottom.GroupBordersVisible = false;
            this.layoutControlGroupBottom.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemBtnSave,
            this.layoutControlItemNomenclature,
            this.layoutControlItemBtnClose,
            this.layoutControlItemBtnSaveAndClose,
            this.emptySpaceItem2});
            this.layoutControlGroupBottom.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBottom.Name = "layoutControlGroupBottom";
            this.layoutControlGroupBottom.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroupBottom.Size = new System.Drawing.Size(923, 255);
            this.layoutControlGroupBottom.TextVisible = false;
            resources.ApplyResources(this.layoutControlItemBtnSave, "layoutControlItemBtnSave");
            this.layoutControlItemBtnSave.Location = new System.Drawing.Point(495, 227);
            this.layoutControlItemBtnSave.MaxSize = new System.Drawing.Size(140, 24);
            this.layoutControlItemBtnSave.MinSize = new System.Drawing.Size(140, 24);
            this.layoutControlItemBtnSave.Name = "layoutControlItemBtnSave";
            this.layoutControlItemBtnSave.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItemBtnSave.Size = new System.Drawing.Size(140, 28);
            this.layoutControlItemBtnSave.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBtnSave.TextToControlDistance = 0;
            this.layoutControlItemBtnSave.TextVisible = false;
            this.layoutControlItemNomenclature.Control = this.groupControlNomenclature;
            resources.ApplyResources(this.layoutControlItemNomenclature, "layoutControlItemNomenclature");
            this.layoutControlItemNomenclature.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNomenclature.Name = "layoutControlItemNomenclature";
            this.layoutControlItemNomenclature.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 1, 6);
            this.layoutControlItemNomenclature.Size = new System.Drawing.Size(923, 227);
            this.layoutControlItemNomenclature.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNomenclature.TextToControlDistance = 0;
            this.layoutControlItemNomenclature.TextVisible = false;
            resources.ApplyResources(this.layoutControlItemBtnClose, "layoutControlItemBtnClose");
            this.layoutControlItemBtnClose.Location = new System.Drawing.Point(635, 227);
            this.layoutControlItemBtnClose.MaxSize = new System.Drawing.Size(150, 24);
            this.layoutControlItemBtnClose.MinSize = new System.Drawing.Size(143, 24);
            this.layoutControlItemBtnClose.Name = "layoutControlItemBtnClose";
            this.layoutControlItemBtnClose.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItemBtnClose.Size = new System.Drawing.Size(145, 28);
            this.layoutControlItemBtnClose.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBtnClose.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBtnClose.TextToControlDistance = 0;
            this.layoutControlItemBtnClose.TextVisible = false;
            resources.ApplyResources(this.layoutControlItemBtnSaveAndClose, "layoutControlItemBtnSaveAndClose");
            this.layoutControlItemBtnSaveAndClose.Location = new System.Drawing.Point(780, 227);
            this.layoutControlItemBtnSaveAndClose.MaxSize = new System.Drawing.Size(150, 24);
            this.layoutControlItemBtnSaveAndClose.MinSize = new System.Drawing.Size(140, 24);
            this.layoutControlItemBtnSaveAndClose.Name = "layoutControlItemBtnSaveAndClose";
            this.layoutControlItemBtnSaveAndClose.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 0, 0);
            this.layoutControlItemBtnSaveAndClose.Size = new System.Drawing.Size(143, 28);
            this.layoutControlItemBtnSaveAndClose.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBtnSaveAndClose.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBtnSaveAndClose.TextToControlDistance = 0;
            this.layoutControlItemBtnSaveAndClose.TextVisible = false;
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(143, 227);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 28);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(352, 28);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNavigateToNomenclature});
            this.contextMenu.Name = "contextMenu";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.toolStripMenuItemNavigateToNomenclature.Name = "toolStripMenuItemNavigateToNomenclature";
            resources.ApplyResources(this.toolStripMenuItemNavigateToNomenclature, "toolStripMenuItemNavigateToNomenclature");
            this.toolStripMenuItemNavigateToNomenclature.Click += new System.EventHandler(this.toolStripMenuItemNavigateToNomenclature_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Name = "MenuEditor";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTop)).EndInit();
            this.layoutControlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUploadMenu)).EndInit();
            this.groupControlUploadMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListExternalHierarchy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTreeItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.layoutControlBottom.EndInit();
            this.layoutControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNomenclature)).EndInit();
            this.groupControlNomenclature.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelNomenclature)).EndInit();
            this.panelNomenclature.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNomenclature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnSaveAndClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;

		private readonly MenuController controller;

		private readonly Resto.UI.NomenclatureManagement.NomenclatureControl nomenclatureControl;

        private DevExpress.XtraEditors.SimpleButton btnOrderUp;

        private DevExpress.XtraEditors.SimpleButton btnOrderDown;

        private DevExpress.XtraBars.BarButtonItem barButtonItemCollapse;

        private DevExpress.XtraBars.BarButtonItem barButtonItemExpand;

        private DevExpress.XtraBars.BarManager barManager;

        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.BindingSource bindingSourceTreeItems;

        private DevExpress.XtraEditors.SimpleButton btnAddSelectedProducts;

        private DevExpress.XtraEditors.SimpleButton btnDelete;

        private DevExpress.XtraEditors.DropDownButton buttonActions;

        private DevExpress.XtraEditors.SimpleButton buttonForceUpload;

        private DevExpress.XtraTreeList.Columns.TreeListColumn clmnName;

        private DevExpress.XtraTreeList.Columns.TreeListColumn clmnOrder;

        private DevExpress.XtraTreeList.Columns.TreeListColumn clmnProduct;

        private System.Windows.Forms.ContextMenuStrip contextMenu;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        private DevExpress.XtraEditors.SimpleButton btnPrintReport;

        private DevExpress.XtraEditors.GroupControl groupControlNomenclature;

        private DevExpress.XtraEditors.GroupControl groupControlUploadMenu;

        private System.Windows.Forms.ImageList imageListTree;

        private DevExpress.XtraLayout.LayoutControl layoutControlBottom;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBottom;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnClose;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnSave;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnSaveAndClose;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNomenclature;

        private DevExpress.XtraLayout.LayoutControl layoutControlTop;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;

        private DevExpress.XtraEditors.PanelControl panelNomenclature;

        private DevExpress.XtraBars.PopupMenu popupMenuActions;

        private LormeDor.Plugin.Back.Excel.SST.ExternalHierarchyEditorSearchControl searchControl;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNavigateToNomenclature;

        private DevExpress.XtraTreeList.TreeList treeListExternalHierarchy;
    }
}
