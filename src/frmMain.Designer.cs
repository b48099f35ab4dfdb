namespace _3dInv
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.xtraTabbedMdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.MainPanel = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.MainMenu = new DevExpress.XtraBars.Bar();
            this.Application = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemInputData = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadData = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemInfResults = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemGraph3D = new DevExpress.XtraBars.BarSubItem();
            this.StatusBar = new DevExpress.XtraBars.Bar();
            this.barStaticItemStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemLow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMedium = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHigh = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).BeginInit();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabbedMdiManager
            // 
            this.xtraTabbedMdiManager.MdiParent = this;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.pictureBox);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 23);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(784, 512);
            this.MainPanel.TabIndex = 1;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.ErrorImage = null;
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.InitialImage = null;
            this.pictureBox.Location = new System.Drawing.Point(2, 2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(780, 508);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainMenu,
            this.StatusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItemStatus,
            this.Application,
            this.barButtonItemInputData,
            this.barButtonItemExit,
            this.barButtonItemLoadData,
            this.barButtonItemLow,
            this.barButtonItemMedium,
            this.barButtonItemHigh,
            this.barButtonItemInfResults,
            this.barSubItemGraph3D});
            this.barManager.MainMenu = this.MainMenu;
            this.barManager.MaxItemId = 17;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar});
            this.barManager.StatusBar = this.StatusBar;
            // 
            // MainMenu
            // 
            this.MainMenu.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenu.Appearance.Options.UseFont = true;
            this.MainMenu.BarName = "Main menu";
            this.MainMenu.DockCol = 0;
            this.MainMenu.DockRow = 0;
            this.MainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Application),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemGraph3D)});
            this.MainMenu.OptionsBar.AllowQuickCustomization = false;
            this.MainMenu.OptionsBar.DrawDragBorder = false;
            this.MainMenu.OptionsBar.RotateWhenVertical = false;
            this.MainMenu.OptionsBar.UseWholeRow = true;
            this.MainMenu.Text = "Main menu";
            // 
            // Application
            // 
            this.Application.Caption = "Application";
            this.Application.Id = 1;
            this.Application.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInputData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLoadData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInfResults),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExit)});
            this.Application.Name = "Application";
            // 
            // barButtonItemInputData
            // 
            this.barButtonItemInputData.Caption = "Insert Data";
            this.barButtonItemInputData.Id = 2;
            this.barButtonItemInputData.Name = "barButtonItemInputData";
            this.barButtonItemInputData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemInputData_ItemClick);
            // 
            // barButtonItemLoadData
            // 
            this.barButtonItemLoadData.Caption = "Load Data";
            this.barButtonItemLoadData.Id = 7;
            this.barButtonItemLoadData.Name = "barButtonItemLoadData";
            this.barButtonItemLoadData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadData_ItemClick);
            // 
            // barButtonItemInfResults
            // 
            this.barButtonItemInfResults.Caption = "Load Inverse Results file";
            this.barButtonItemInfResults.Id = 13;
            this.barButtonItemInfResults.Name = "barButtonItemInfResults";
            this.barButtonItemInfResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemInfResults_ItemClick);
            // 
            // barButtonItemExit
            // 
            this.barButtonItemExit.Caption = "Exit";
            this.barButtonItemExit.Id = 3;
            this.barButtonItemExit.Name = "barButtonItemExit";
            this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // barSubItemGraph3D
            // 
            this.barSubItemGraph3D.Caption = "View 3D Graph";
            this.barSubItemGraph3D.Enabled = false;
            this.barSubItemGraph3D.Id = 15;
            this.barSubItemGraph3D.Name = "barSubItemGraph3D";
            this.barSubItemGraph3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItemGraph3D_ItemClick);
            // 
            // StatusBar
            // 
            this.StatusBar.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.StatusBar.Appearance.Options.UseFont = true;
            this.StatusBar.BarName = "Status bar";
            this.StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.StatusBar.DockCol = 0;
            this.StatusBar.DockRow = 0;
            this.StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemStatus)});
            this.StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.StatusBar.OptionsBar.DrawDragBorder = false;
            this.StatusBar.OptionsBar.UseWholeRow = true;
            this.StatusBar.Text = "Status bar";
            // 
            // barStaticItemStatus
            // 
            this.barStaticItemStatus.Caption = "Status";
            this.barStaticItemStatus.Id = 0;
            this.barStaticItemStatus.Name = "barStaticItemStatus";
            this.barStaticItemStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 23);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 535);
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 23);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 512);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(784, 23);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 512);
            // 
            // barButtonItemLow
            // 
            this.barButtonItemLow.Caption = "Low Res";
            this.barButtonItemLow.Id = 10;
            this.barButtonItemLow.Name = "barButtonItemLow";
            this.barButtonItemLow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemLow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLow_ItemClick);
            // 
            // barButtonItemMedium
            // 
            this.barButtonItemMedium.Caption = "Medium Res";
            this.barButtonItemMedium.Id = 11;
            this.barButtonItemMedium.Name = "barButtonItemMedium";
            this.barButtonItemMedium.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemMedium.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMedium_ItemClick);
            // 
            // barButtonItemHigh
            // 
            this.barButtonItemHigh.Caption = "High Res";
            this.barButtonItemHigh.Id = 12;
            this.barButtonItemHigh.Name = "barButtonItemHigh";
            this.barButtonItemHigh.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemHigh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHigh_ItemClick);
            // 
            // repositoryItemProgressBar
            // 
            this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
            this.repositoryItemProgressBar.Step = 1;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(480, 538);
            this.progressBar.Maximum = 500;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 20);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmMain";
            this.Text = "3dInv";
            this.TransparencyKey = System.Drawing.SystemColors.Window;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).EndInit();
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar MainMenu;
        private DevExpress.XtraBars.Bar StatusBar;
        private DevExpress.XtraBars.BarSubItem Application;
        private DevExpress.XtraBars.BarButtonItem barButtonItemInputData;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExit;
        public DevExpress.XtraEditors.PanelControl MainPanel;
        public DevExpress.XtraBars.BarStaticItem barStaticItemStatus;
        public DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar;
        public System.Windows.Forms.ProgressBar progressBar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadData;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLow;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMedium;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHigh;
        private System.Windows.Forms.PictureBox pictureBox;
        public DevExpress.XtraBars.BarButtonItem barButtonItemInfResults;
        public DevExpress.XtraBars.BarSubItem barSubItemGraph3D;
    }
}
