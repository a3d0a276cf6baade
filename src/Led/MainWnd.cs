/*
 * Runs the main editor window for laying out LED lamps (tubes) on a grid and wiring them to
 * controllers with eight ports each. One CSystemTubeData object, g_SystemTubeData, holds the
 * layout; every menu, key, tree and mouse handler edits it and then calls RefreshDisplay, which
 * redraws MainPic and LeftPic and rewrites the status bar and the port labels of ControlTree. The
 * tree mirrors the data as a root, one node per controller and eight port nodes under each, so any
 * change to the controller count must be made to both together. On MainPic, MouseDown sorts the
 * press into m_ClickState, MouseMove turns that into an m_MoveState, and MouseUp finishes the
 * action, usually followed by a BackupSave snapshot for undo and redo. File state is kept in
 * m_closeflg and checked against g_SystemTubeDataOpen on exit; files pass through an xml copy in
 * the program's Ini folder, and the last saved path is stored in ini\Config_wire.ini so the next
 * start reopens it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Led
{
	/// <summary>
	/// description of MainWnd.
	/// </summary>
	public class MainWnd : Form
	{
		#region Winform Designer Generate Code

		/// <summary>
		/// Owns the context menus constructed with it in InitializeComponent; Dispose releases them
		/// through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.StatusStrip statusBar;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.TreeView ControlTree;
		private System.Windows.Forms.PictureBox MainPic;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.PictureBox LeftPic;
		private System.Windows.Forms.PictureBox TopMovePic;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStrip maintoolStrip;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CreateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem setProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem groundToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deletegroundToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 蒙版工具ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem picToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton 打开OToolStripButton;
		private System.Windows.Forms.ToolStripButton 保存SToolStripButton;
		private System.Windows.Forms.ToolStripButton 打印PToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton 重复toolStripButton2;
		private System.Windows.Forms.ToolStripButton 撤消toolStripButton1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton 剪切UToolStripButton;
		private System.Windows.Forms.ToolStripButton 复制CToolStripButton;
		private System.Windows.Forms.ToolStripButton 粘贴PToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton 帮助LToolStripButton;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelcontrl;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelmouse;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelpostion;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ToolStripButton 序号toolStripButton1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripMenuItem 关于软件ToolStripMenuItem;
		
		/// <summary>
		/// Dispose the used resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Winform Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWnd));
			this.MainPanel = new System.Windows.Forms.Panel();
			this.TopMovePic = new System.Windows.Forms.PictureBox();
			this.MainPic = new System.Windows.Forms.PictureBox();
			this.statusBar = new System.Windows.Forms.StatusStrip();
			this.StatusLabelcontrl = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelmouse = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelpostion = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.LeftPic = new System.Windows.Forms.PictureBox();
			this.ControlTree = new System.Windows.Forms.TreeView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.maintoolStrip = new System.Windows.Forms.ToolStrip();
			this.打开OToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.保存SToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.打印PToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.撤消toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.重复toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.剪切UToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.复制CToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.粘贴PToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.序号toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.帮助LToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.setProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deletegroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.蒙版工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.picToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.关于软件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TopMovePic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MainPic)).BeginInit();
			this.statusBar.SuspendLayout();
			this.leftPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LeftPic)).BeginInit();
			this.maintoolStrip.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainPanel
			// 
			this.MainPanel.AllowDrop = true;
			this.MainPanel.BackColor = System.Drawing.Color.AliceBlue;
			this.MainPanel.Controls.Add(this.TopMovePic);
			this.MainPanel.Controls.Add(this.MainPic);
			this.MainPanel.Location = new System.Drawing.Point(267, 28);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(813, 500);
			this.MainPanel.TabIndex = 1;
			this.MainPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseWheel);
			this.MainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainPanel_Paint);
			this.MainPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseMove);
			this.MainPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseClick);
			this.MainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseDown);
			// 
			// TopMovePic
			// 
			this.TopMovePic.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.TopMovePic.Location = new System.Drawing.Point(373, 146);
			this.TopMovePic.Name = "TopMovePic";
			this.TopMovePic.Size = new System.Drawing.Size(100, 50);
			this.TopMovePic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.TopMovePic.TabIndex = 1;
			this.TopMovePic.TabStop = false;
			this.TopMovePic.Visible = false;
			this.TopMovePic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TopMovePic_MouseMove);
			this.TopMovePic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TopMovePic_MouseDown);
			this.TopMovePic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TopMovePic_MouseUp);
			// 
			// MainPic
			// 
			this.MainPic.BackColor = System.Drawing.Color.AntiqueWhite;
			this.MainPic.Location = new System.Drawing.Point(21, 19);
			this.MainPic.Name = "MainPic";
			this.MainPic.Size = new System.Drawing.Size(636, 201);
			this.MainPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.MainPic.TabIndex = 0;
			this.MainPic.TabStop = false;
			this.MainPic.Visible = false;
			this.MainPic.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MainPic_MouseWheel);
			this.MainPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainPic_MouseMove);
			this.MainPic.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MainPic_MouseDoubleClick);
			this.MainPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainPic_MouseDown);
			this.MainPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainPic_MouseUp);
			// 
			// statusBar
			// 
			this.statusBar.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.StatusLabelcontrl,
									this.StatusLabelmouse,
									this.StatusLabelpostion,
									this.toolStripStatusLabel1});
			this.statusBar.Location = new System.Drawing.Point(0, 524);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(1080, 22);
			this.statusBar.TabIndex = 2;
			this.statusBar.Text = "statusStrip1";
			// 
			// StatusLabelcontrl
			// 
			this.StatusLabelcontrl.Name = "StatusLabelcontrl";
			this.StatusLabelcontrl.Size = new System.Drawing.Size(131, 17);
			this.StatusLabelcontrl.Text = "toolStripStatusLabel1";
			// 
			// StatusLabelmouse
			// 
			this.StatusLabelmouse.Name = "StatusLabelmouse";
			this.StatusLabelmouse.Size = new System.Drawing.Size(131, 17);
			this.StatusLabelmouse.Text = "toolStripStatusLabel1";
			// 
			// StatusLabelpostion
			// 
			this.StatusLabelpostion.Name = "StatusLabelpostion";
			this.StatusLabelpostion.Size = new System.Drawing.Size(131, 17);
			this.StatusLabelpostion.Text = "toolStripStatusLabel1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(131, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// leftPanel
			// 
			this.leftPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.leftPanel.Controls.Add(this.LeftPic);
			this.leftPanel.Location = new System.Drawing.Point(2, 29);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(261, 271);
			this.leftPanel.TabIndex = 3;
			// 
			// LeftPic
			// 
			this.LeftPic.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.LeftPic.Location = new System.Drawing.Point(3, 36);
			this.LeftPic.Name = "LeftPic";
			this.LeftPic.Size = new System.Drawing.Size(255, 204);
			this.LeftPic.TabIndex = 0;
			this.LeftPic.TabStop = false;
			this.LeftPic.Visible = false;
			this.LeftPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LeftPic_MouseMove);
			this.LeftPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftPic_MouseDown);
			this.LeftPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LeftPic_MouseUp);
			// 
			// ControlTree
			// 
			this.ControlTree.ContextMenuStrip = this.contextMenuStrip1;
			this.ControlTree.Location = new System.Drawing.Point(0, 306);
			this.ControlTree.Name = "ControlTree";
			this.ControlTree.Size = new System.Drawing.Size(261, 215);
			this.ControlTree.TabIndex = 4;
			this.ControlTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ControlTree_MouseUp);
			this.ControlTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ControlTree_AfterSelect);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(57, 6);
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
			// 
			// maintoolStrip
			// 
			this.maintoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.打开OToolStripButton,
									this.保存SToolStripButton,
									this.打印PToolStripButton,
									this.toolStripSeparator,
									this.撤消toolStripButton1,
									this.重复toolStripButton2,
									this.toolStripSeparator3,
									this.剪切UToolStripButton,
									this.复制CToolStripButton,
									this.粘贴PToolStripButton,
									this.toolStripSeparator8,
									this.序号toolStripButton1,
									this.toolStripSeparator17,
									this.帮助LToolStripButton});
			this.maintoolStrip.Location = new System.Drawing.Point(0, 25);
			this.maintoolStrip.Name = "maintoolStrip";
			this.maintoolStrip.Size = new System.Drawing.Size(1080, 25);
			this.maintoolStrip.TabIndex = 5;
			this.maintoolStrip.Text = "toolStrip1";
			// 
			// 打开OToolStripButton
			// 
			this.打开OToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.打开OToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("打开OToolStripButton.Image")));
			this.打开OToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.打开OToolStripButton.Name = "打开OToolStripButton";
			this.打开OToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.打开OToolStripButton.Text = "打开(&O)";
			this.打开OToolStripButton.Click += new System.EventHandler(this.打开OToolStripButton_Click);
			// 
			// 保存SToolStripButton
			// 
			this.保存SToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.保存SToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("保存SToolStripButton.Image")));
			this.保存SToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.保存SToolStripButton.Name = "保存SToolStripButton";
			this.保存SToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.保存SToolStripButton.Text = "保存(&S)";
			this.保存SToolStripButton.Click += new System.EventHandler(this.保存SToolStripButton_Click);
			// 
			// 打印PToolStripButton
			// 
			this.打印PToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.打印PToolStripButton.Enabled = false;
			this.打印PToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("打印PToolStripButton.Image")));
			this.打印PToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.打印PToolStripButton.Name = "打印PToolStripButton";
			this.打印PToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.打印PToolStripButton.Text = "打印(&P)";
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// 撤消toolStripButton1
			// 
			this.撤消toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.撤消toolStripButton1.Enabled = false;
			this.撤消toolStripButton1.Image = global::Ledt.Properties.Resources.撤销1;
			this.撤消toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.撤消toolStripButton1.Name = "撤消toolStripButton1";
			this.撤消toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.撤消toolStripButton1.Text = "撤销";
			this.撤消toolStripButton1.Click += new System.EventHandler(this.撤消toolStripButton1_Click);
			// 
			// 重复toolStripButton2
			// 
			this.重复toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.重复toolStripButton2.Enabled = false;
			this.重复toolStripButton2.Image = global::Ledt.Properties.Resources.反撤销;
			this.重复toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.重复toolStripButton2.Name = "重复toolStripButton2";
			this.重复toolStripButton2.Size = new System.Drawing.Size(23, 22);
			this.重复toolStripButton2.Text = "重复";
			this.重复toolStripButton2.Click += new System.EventHandler(this.重复toolStripButton2_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// 剪切UToolStripButton
			// 
			this.剪切UToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.剪切UToolStripButton.Enabled = false;
			this.剪切UToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("剪切UToolStripButton.Image")));
			this.剪切UToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.剪切UToolStripButton.Name = "剪切UToolStripButton";
			this.剪切UToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.剪切UToolStripButton.Text = "剪切(&U)";
			// 
			// 复制CToolStripButton
			// 
			this.复制CToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.复制CToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("复制CToolStripButton.Image")));
			this.复制CToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.复制CToolStripButton.Name = "复制CToolStripButton";
			this.复制CToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.复制CToolStripButton.Text = "复制(&C)";
			this.复制CToolStripButton.Click += new System.EventHandler(this.复制CToolStripButton_Click);
			// 
			// 粘贴PToolStripButton
			// 
			this.粘贴PToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.粘贴PToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("粘贴PToolStripButton.Image")));
			this.粘贴PToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.粘贴PToolStripButton.Name = "粘贴PToolStripButton";
			this.粘贴PToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.粘贴PToolStripButton.Text = "粘贴(&P)";
			this.粘贴PToolStripButton.Click += new System.EventHandler(this.粘贴PToolStripButton_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
			// 
			// 序号toolStripButton1
			// 
			this.序号toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.序号toolStripButton1.Image = global::Ledt.Properties.Resources.num1;
			this.序号toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.序号toolStripButton1.Name = "序号toolStripButton1";
			this.序号toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.序号toolStripButton1.Text = "显示序号";
			this.序号toolStripButton1.Click += new System.EventHandler(this.序号toolStripButton1_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
			// 
			// 帮助LToolStripButton
			// 
			this.帮助LToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.帮助LToolStripButton.Enabled = false;
			this.帮助LToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("帮助LToolStripButton.Image")));
			this.帮助LToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.帮助LToolStripButton.Name = "帮助LToolStripButton";
			this.帮助LToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.帮助LToolStripButton.Text = "帮助(&L)";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.文件ToolStripMenuItem,
									this.groundToolStripMenuItem,
									this.toolsToolStripMenuItem,
									this.关于软件ToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1080, 25);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// 文件ToolStripMenuItem
			// 
			this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.CreateToolStripMenuItem,
									this.openToolStripMenuItem,
									this.toolStripSeparator1,
									this.saveToolStripMenuItem,
									this.saveasToolStripMenuItem,
									this.toolStripSeparator4,
									this.importToolStripMenuItem,
									this.exportToolStripMenuItem,
									this.toolStripSeparator5,
									this.setProjectToolStripMenuItem,
									this.toolStripSeparator6,
									this.exitToolStripMenuItem});
			this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
			this.文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.文件ToolStripMenuItem.Text = "文件";
			// 
			// CreateToolStripMenuItem
			// 
			this.CreateToolStripMenuItem.Name = "CreateToolStripMenuItem";
			this.CreateToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.CreateToolStripMenuItem.Text = "新建";
			this.CreateToolStripMenuItem.Click += new System.EventHandler(this.NewProject_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.openToolStripMenuItem.Text = "打开";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.saveToolStripMenuItem.Text = "保存";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveasToolStripMenuItem
			// 
			this.saveasToolStripMenuItem.Name = "saveasToolStripMenuItem";
			this.saveasToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.saveasToolStripMenuItem.Text = "另存为";
			this.saveasToolStripMenuItem.Click += new System.EventHandler(this.saveasToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(121, 6);
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.importToolStripMenuItem.Text = "导入";
			this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Enabled = false;
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.exportToolStripMenuItem.Text = "导出";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(121, 6);
			// 
			// setProjectToolStripMenuItem
			// 
			this.setProjectToolStripMenuItem.Name = "setProjectToolStripMenuItem";
			this.setProjectToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.setProjectToolStripMenuItem.Text = "工程设置";
			this.setProjectToolStripMenuItem.Click += new System.EventHandler(this.setProjectToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(121, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.exitToolStripMenuItem.Text = "退出";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// groundToolStripMenuItem
			// 
			this.groundToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.insertToolStripMenuItem,
									this.deletegroundToolStripMenuItem});
			this.groundToolStripMenuItem.Enabled = false;
			this.groundToolStripMenuItem.Name = "groundToolStripMenuItem";
			this.groundToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
			this.groundToolStripMenuItem.Text = "背景颜色";
			// 
			// insertToolStripMenuItem
			// 
			this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
			this.insertToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.insertToolStripMenuItem.Text = "插入背景颜色";
			this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
			// 
			// deletegroundToolStripMenuItem
			// 
			this.deletegroundToolStripMenuItem.Name = "deletegroundToolStripMenuItem";
			this.deletegroundToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.deletegroundToolStripMenuItem.Text = "删除图片";
			this.deletegroundToolStripMenuItem.Click += new System.EventHandler(this.deletegroundToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.蒙版工具ToolStripMenuItem});
			this.toolsToolStripMenuItem.Enabled = false;
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.toolsToolStripMenuItem.Text = "工具";
			// 
			// 蒙版工具ToolStripMenuItem
			// 
			this.蒙版工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fontToolStripMenuItem,
									this.picToolStripMenuItem,
									this.toolStripSeparator7,
									this.editToolStripMenuItem,
									this.deleteToolStripMenuItem});
			this.蒙版工具ToolStripMenuItem.Name = "蒙版工具ToolStripMenuItem";
			this.蒙版工具ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.蒙版工具ToolStripMenuItem.Text = "蒙版工具";
			// 
			// fontToolStripMenuItem
			// 
			this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
			this.fontToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.fontToolStripMenuItem.Text = "文字蒙版";
			this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
			// 
			// picToolStripMenuItem
			// 
			this.picToolStripMenuItem.Name = "picToolStripMenuItem";
			this.picToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.picToolStripMenuItem.Text = "图片蒙版";
			this.picToolStripMenuItem.Click += new System.EventHandler(this.picToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(133, 6);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.editToolStripMenuItem.Text = "编辑参考点";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.deleteToolStripMenuItem.Text = "删除参考点";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// contextMenuStrip3
			// 
			this.contextMenuStrip3.Name = "contextMenuStrip4";
			this.contextMenuStrip3.Size = new System.Drawing.Size(61, 4);
			// 
			// contextMenuStrip4
			// 
			this.contextMenuStrip4.Name = "contextMenuStrip4";
			this.contextMenuStrip4.Size = new System.Drawing.Size(61, 4);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size(57, 6);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(57, 6);
			// 
			// 关于软件ToolStripMenuItem
			// 
			this.关于软件ToolStripMenuItem.Name = "关于软件ToolStripMenuItem";
			this.关于软件ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
			this.关于软件ToolStripMenuItem.Text = "关于软件";
			this.关于软件ToolStripMenuItem.Click += new System.EventHandler(this.关于软件ToolStripMenuItem_Click);
			// 
			// MainWnd
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1080, 546);
			this.Controls.Add(this.maintoolStrip);
			this.Controls.Add(this.ControlTree);
			this.Controls.Add(this.leftPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.MainPanel);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainWnd";
			this.Text = "Led Layout";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainWnd_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainWnd_KeyUp);
			this.Resize += new System.EventHandler(this.MainWnd_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWnd_KeyDown);
			this.MainPanel.ResumeLayout(false);
			this.MainPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TopMovePic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MainPic)).EndInit();
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			this.leftPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LeftPic)).EndInit();
			this.maintoolStrip.ResumeLayout(false);
			this.maintoolStrip.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region 变量定义

		/// <summary>
		/// One instance serves both NewProject_Click and setProjectToolStripMenuItem_Click, and
		/// SetOpenData loads an opened file's settings into it, so its values carry over from one
		/// show to the next.
		/// </summary>
		public settingwnd m_setProjectWnd = new settingwnd();				//工程设置窗口指针

		/// <summary>
		/// Reused by AutoWiring for every automatic wiring dialog.
		/// </summary>
		private autosortwnd m_AutoSortWnd = new autosortwnd();				//自动布线窗口指针

		private CAutoPlaceTube m_AutoGen = new CAutoPlaceTube();				//自动布线数据指针

		public FormInOutImport m_InoutImport = new FormInOutImport();		//端口导入导出操作指针

		/// <summary>
		/// Reused by SetControlListNum, which seeds it with the current controller count before
		/// each show.
		/// </summary>
		public setcontrolnumwnd	m_setcontrolnumwnd = new setcontrolnumwnd();//设置控制器个数窗口指针

		/// <summary>
		/// Tree level of the last clicked node: -1 none or blank tree space, 0 root, 1 controller,
		/// 2 port. Copy, paste, clear and delete actions pick their target from it.
		/// </summary>
		private int m_SelectLevel = -1;										//树结点选取记录

		/// <summary>
		/// Zero-based controller index. It is set to -1 after a blank right click, a range delete
		/// or an insert, and reset to 0 after new, open, import or an undo/redo restore.
		/// </summary>
		private int m_SelectControl;										//当前选择的控制器

		/// <summary>
		/// Zero-based port index within m_SelectControl, 0 to 7.
		/// </summary>
		private int m_SelectPort;											//当前选择的端口

		/// <summary>
		/// Set by exitToolStripMenuItem_Click before it saves, so the save handlers skip their
		/// success message; cleared again when that save does not complete.
		/// </summary>
		private bool m_close;												//退出时保存，不再提示保存成功

		/// <summary>
		/// Set on the first OnClosing and never cleared, so the exit prompts run at most once.
		/// </summary>
		private bool m_exiting;												//正在退出：Application.Exit 再次关闭窗口时不再重复询问

		/// <summary>
		/// Stays -1 until the first copy, and the paste button does nothing while it is -1.
		/// </summary>
		private int m_CopyMode = -1;										//复制控制箱或者端口数据标识，控制箱0  端口1

		/// <summary>
		/// Created in MainWnd_Load and replaced by a new object in RestoreFrom, so handlers read
		/// the field each time instead of keeping a reference.
		/// </summary>
		private CSystemTubeData g_SystemTubeData;							//当前窗口数据

		/// <summary>
		/// Null until a file is opened or imported, and set again after each successful save.
		/// exitToolStripMenuItem_Click treats Compare returning true as unsaved changes.
		/// </summary>
		private CSystemTubeData g_SystemTubeDataOpen;						//文件打开时数据,和当前数据对比档判断是否被修改过

		/// <summary>
		/// Empty for a new project, and saveToolStripMenuItem_Click treats empty as a request for a
		/// file name. GetL9setInfor fills it from the ini file at start.
		/// </summary>
		private string openfilename = "";									//文件打开时的文件名字

		/// <summary>
		/// 0 when the ini file has no stored path, 1 when it has one. MainWnd_Load acts on it once
		/// and then sets it to -1; after that, open and import always show a file dialog.
		/// </summary>
		private int m_ninisetfileinfor = -1;								//程序启动时是否加载上次文件信息

		/// <summary>
		/// 0 new project, 1 .lwf opened, 2 .dxf imported, -1 saved or nothing pending. Both save
		/// handlers set -1 only on success, and that is how exitToolStripMenuItem_Click detects a
		/// cancelled or failed save.
		/// </summary>
		private int m_closeflg = -1;										//文件创建，打开，或保存标识

		/// <summary>
		/// Snapshots taken by BackupSave, oldest first; the entry at m_BackupIndex matches the
		/// layout on screen.
		/// </summary>
		private List<CSystemTubeData>  g_BackupData;						//备份操作保存的数据指针			

		private int m_BackupIndex = -1;										//备份数据指针所在指针

		/// <summary>
		/// With the check in BackupSave, the list holds at most 201 snapshots, indices 0 to 200.
		/// </summary>
		private int m_BackupMax = 200;										//备份最大数目

		private CSubTubeData copySubTubeData = new CSubTubeData();			//复制控制箱数据暂存指针

		private CPortTubeData copyportdata = new CPortTubeData();			//复制端口数据暂存指针

		private Point m_MouseLast = new Point(0, 0);							//鼠标上次点击坐标

		/// <summary>
		/// Updated by every move, press, release, double click and wheel on MainPic; the right-menu
		/// actions, the Delete key and the status coordinates all read it.
		/// </summary>
		private Point m_MouseCurrent = new Point(0, 0);							//鼠标本次点击坐标
		
		/// <summary>
		/// Set by MainPic_MouseDown from the hit test; MainPic_MouseMove turns it into a move
		/// state.
		/// </summary>
		private ClickState m_ClickState = ClickState.Idle;					//鼠标点击状态记录(Tube,blank)

		private MoveState m_MoveState = MoveState.Idle;						//移动动作记录 插入，拖动移动

		/// <summary>
		/// Set to 1 by a double click or by MoveModeCancel. While it is 1, MainPic_MouseMove only
		/// redraws and MainPic_MouseUp is ignored, until the next MainPic_MouseDown clears it.
		/// </summary>
		private int m_MaskNextUp = 0;										//有些鼠标操作，抬起会产生跳变的操作，则下个抬起不计

		/// <summary>
		/// -1 before any press, 1 while a button is held on LeftPic, 0 after release.
		/// </summary>
		private int m_leftPicMoveState = -1;								//左上方蒙版界面移动

		#endregion

		#region 构造和初始化

		/// <summary>
		/// description constructor .
		/// </summary>
		public MainWnd()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			
			//获取程序启动信息
			GetL9setInfor();
		}
		/// <summary>
		/// Fills the status bar, builds the tree and canvas context menus, and creates the layout
		/// data and an empty undo list. It then starts from the ini result: the new-project dialog
		/// when no path was stored, or the stored file when one was. These menus are built once;
		/// only contextMenuStrip3 is rebuilt later, in MainPic_MouseUp.
		/// </summary>
		void MainWnd_Load(object sender, System.EventArgs e)
		{
			
			statusBar.Items[0].Text = "没有控制器";

			statusBar.Items[1].Text = "";

			statusBar.Items[2].Text = "";

			statusBar.Items[3].Text = " [ 文件：无打开文件 ]";

			//初始化菜单
			InitContentMenuItem();
			InitControlContentMenuItem();
			InitRightContentMenuItem();
			InitControlChildMenuItem();

			g_SystemTubeData = new CSystemTubeData();

			g_BackupData = new List<CSystemTubeData>();

			// BackupClear needs g_BackupData, so it runs after the list is created.
			BackupClear();

			if (m_ninisetfileinfor == 0)//第一次运行-初始化布局数据
			{
				// The handler ignores sender and e, so null is passed; if the user cancels the
				// dialog, no layout is set up.
				NewProject_Click(null, null);

			}
			else if(m_ninisetfileinfor == 1)//非第一次运行，直接读取文件数据
			{
				// Takes everything after the last dot; for example, C:\led\plan.lwf gives lwf.
				string extendfz= openfilename.Substring(openfilename.LastIndexOf(".")+1);

				// "dxf" and "lwf" match in lower or upper case. Any other extension opens
				// nothing.
				if (extendfz == "dxf" || extendfz == "DXF")
				{
					importToolStripMenuItem_Click(null, null);

				}
				else if(extendfz == "lwf" || extendfz == "LWF")
				{
					openToolStripMenuItem_Click(null, null);

				}
				
				

			}
			// Cleared here so later open and import calls show their file dialogs instead of
			// reusing the stored path.
			m_ninisetfileinfor = -1;
		}

		//获得exe文件的目录
		private string GetCurExePath()
		{
			// Trims trailing separators so callers can append a path that starts with a backslash;
			// for example, C:\App\ becomes C:\App, and C:\App\ini\Config_wire.ini follows.
			return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

		}

		//获取程序启动信息
		private void GetL9setInfor()
		{

			string path = GetCurExePath();

			path = path + "\\ini\\Config_wire.ini";

			IniFileReadAndWrite iniFileReadAndWrite = new IniFileReadAndWrite(path);

			// Reads the filepath key of the information section. The save handlers write the same
			// key, so the last saved file is reopened at start.
			string readfz = iniFileReadAndWrite.ReadValue("information", "filepath");

			if (readfz == "")
			{
				m_ninisetfileinfor = 0;
				return;
			}
			else
			{
				m_ninisetfileinfor = 1;

				openfilename = readfz;

				return;
				

			}


		}

		void MainWnd_Resize(object sender, EventArgs e)
		{
			// Resize can arrive before MainWnd_Load, and ReSizePanel checks for missing layout
			// data.
			ReSizePanel();
		}
		#endregion
		#region 布局相关菜单操作

		//退出主窗口的操作，先保存再退出
		void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Chooses the prompt by m_closeflg. Every path that returns early leaves the
			// application running.
			if (m_closeflg == 0)//新建的不保存不行
			{

				// An empty new project exits without asking.
				if (g_SystemTubeData.AllTubeNum() == 0)
				{

					Application.Exit();
					return;

				}
				else if (MessageBox.Show("现在显示内容为新建，是否保存文件？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// saveasToolStripMenuItem_Click sets m_closeflg to -1 only on success, so any
					// other value means the dialog was cancelled or the write failed.
					saveasToolStripMenuItem_Click(null, null);
					if (m_closeflg != -1)//另存为被取消，不退出
						return;
				}
				else
				{
					return;

				}




			}
			else if(m_closeflg==1)//记录打开的文件，发现有变化，可以选择保存
			{

				// With no change, the code falls through to Application.Exit without asking.
				if (g_SystemTubeData.Compare(g_SystemTubeDataOpen) == true)
				{


					if (MessageBox.Show("打开文件已修改，是否保存文件？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						// Suppresses the success message box during exit; it is reset if the save
						// does not finish, so later saves show the message again.
						m_close = true;
						saveToolStripMenuItem_Click(null, null);
						if (m_closeflg != -1)//未保存成功，不退出
						{
							m_close = false;
							return;
						}

					}
					else
					{
						return;

					}
					
				}

			}
			else if (m_closeflg == 2)//记录打开为dxf文件的，发现有变化，可以选择保存,保存为lwf，此lwf和原dxx没有关系
			{

				// For an imported dxf the user is asked to save as .lwf whether or not it changed.
				// saveToolStripMenuItem_Click sees the dxf extension in openfilename and routes to
				// save-as.
				if (g_SystemTubeData.Compare(g_SystemTubeDataOpen) == true)
				{

					if (MessageBox.Show("Dxf文件已修改，是否保存且为lwf文件？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
					{

						saveToolStripMenuItem_Click(null, null);
						if (m_closeflg != -1)//另存为被取消，不退出
							return;

					}
					else
					{
						return;

					}

				}
				else if (MessageBox.Show("此文件为DXF导入，是否保存为lwf文件？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
				m_close = true;

				saveToolStripMenuItem_Click(null, null);
				if (m_closeflg != -1)//另存为被取消，不退出
				{
					m_close = false;
					return;
				}

				}
				else
				{
				       return;
				 }

			}
			else
			{

				// Covers a start with nothing loaded: g_SystemTubeDataOpen stays null until an
				// open, import or save.
				if(g_SystemTubeData==null||g_SystemTubeDataOpen==null)
				{
					Application.Exit();
					return;

				}


				if (g_SystemTubeData.Compare(g_SystemTubeDataOpen) == true)
				{

					if (MessageBox.Show("文件已修改，是否保存文件？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						m_close = true;

						saveToolStripMenuItem_Click(null, null);

					}
					else
					{
						return;

					}
						
				}



			}
			Application.Exit();

		}

		//新建操作
		void NewProject_Click(object sender, EventArgs e)
		{
		
			// settingwnd_Load resets the dialog before it is shown. Cancelling leaves the current
			// layout and file untouched.
			m_setProjectWnd.settingwnd_Load();//初始化工程配置窗口

			m_setProjectWnd.ShowDialog();//显示工程配置窗口

			if (m_setProjectWnd.DialogResult == DialogResult.OK)
			{
				openfilename = "";//创建新文件，清空文件名字

				m_closeflg = 0;//创建新文件标识


				//工程相关配置基本设置
				g_SystemTubeData.SetWorkMode(1, -1, 0);
				g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);
				g_SystemTubeData.SetSystemTube(m_setProjectWnd.HorzontalNum, m_setProjectWnd.VerticalNum);
				g_SystemTubeData.SetScaleStep(0);
				g_SystemTubeData.SetTubeSize(m_setProjectWnd.LampDiameter);
				g_SystemTubeData.SetTubeSpace(m_setProjectWnd.m_LampDistance);
				g_SystemTubeData.Clear();
				g_SystemTubeData.SelectClear();
				g_SystemTubeData.SetControlNum(m_setProjectWnd.m_Ctreenum);

				CreateTree();//树状结构内容重建
				
				m_SelectLevel = -1;

				m_SelectControl = 0;

				m_SelectPort = 0;

				MouseDataReset();//鼠标当前操作记录重置
				
				// Clearing and then saving makes this layout snapshot 0, the floor that undo
				// cannot go below.
				BackupClear();//备份数据清空

				BackupSave();//备份此时数据

				RefreshDisplay(0);//主界面重新刷新
				// UpdateNumCheckedStatus sets the numbering button colour and redraws once more.
				UpdateNumCheckedStatus();

			
			}
			

		}

		//蒙版和背景相关菜单，仅做提示
		void fontToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item 文字蒙皮]");
		}

		void picToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item 图片蒙皮]");
		}

		void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item 编辑参考点]");
		}

		void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item 删除参考点]");
		}

		void insertToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item 插入背景颜色]");
		}

		void deletegroundToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item 删除图片]");
		}

		//打开文件操作，两种情况，一种运行时加载上次文件，另一种为选择文件打开
		void openToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Both branches run the same load sequence; the first takes the path stored in the ini
			// file, the second asks with a dialog.
			if(m_ninisetfileinfor == 1)//运行时加载上次文件
			{
				string filePath = openfilename;

				string fileName = Path.GetFileName(filePath);

				string curPath = GetCurExePath() + @"\Ini";

				if (!Directory.Exists(curPath))
				{
					Directory.CreateDirectory(curPath);
				}

				// The lwf is converted into an xml file with the same base name in the program's
				// Ini folder, and that xml is then read. For example, plan.lwf becomes
				// Ini\plan.xml. The name is cut at its first ".lwf", in upper or lower case.
				curPath = curPath + @"\" + fileName;//--获取lwf文件名代号炒作的文件名--保存更新的路径
				int indextmp = curPath.IndexOf(".lwf", 0, StringComparison.OrdinalIgnoreCase);

				curPath = curPath.Substring(0, indextmp);//--获取lwf文件名代号炒作的文件名
				curPath = curPath + ".xml";
				//--读取lwf文件为结构体数据，并保存操作好的文件到更新的文件里面；目的只要xml文件，去点lwf文件
				int nRet = g_SystemTubeData.ReadSystemTubeDataFormLwf(filePath, curPath);

				// On -1 the load stops before the xml is read, and the tree, backups and file
				// flags keep their previous state.
				if (nRet == -1)
				{
					MessageBox.Show("打开的文件文件错误！");

					openfilename = "无打开文件";

					return;
				}
				//--导入会抓大作的更新xml文件，获得当前布局，并初始化相应参数和界面显示
				g_SystemTubeData.ReadSystemTubeDataFormXml(curPath);

				// Display size, zoom step 0, an offset reset and work mode 0 make the file open
				// unzoomed and in select mode.
				g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);
			
				g_SystemTubeData.SetScaleStep(0);
			
				g_SystemTubeData.ResetOffset();
			
				g_SystemTubeData.SetWorkMode(0, 0, 0);//工作默认为选择状态
			
				g_SystemTubeData.SelectClear();
				//--更新工程项目配置
				m_setProjectWnd.SetOpenData(g_SystemTubeData);
				//--树状结构刷新
				CreateTree();

				m_SelectLevel = -1;

				m_SelectControl = 0;

				m_SelectPort = 0;
				//--备份数据更新
				BackupSave();
				//--界面刷新
				RefreshDisplay(0);

				m_closeflg = 1;//--文件打开标识

				g_SystemTubeDataOpen = g_SystemTubeData.Copy();//此时g_SystemTubeData和g_SystemTubeDataOpen一样，保存一份是为判断最总操作是否对文件有修改
				//脉冲相关配置修改
				UpdateNumCheckedStatus();

			}
			else
			{

				// Same steps as the branch above. Here openfilename takes the chosen path before
				// the read, and is replaced with a message text if the read fails.
				OpenFileDialog opfile = new OpenFileDialog();//非首次运行时，则弹出对话框加载，加载lwf文件内容

				opfile.InitialDirectory = Application.ExecutablePath;

				opfile.Filter = "LWF文件|*.lwf";

				opfile.FilterIndex = 1;

				if (opfile.ShowDialog() == DialogResult.OK)
				{

					string filePath = opfile.FileName;

					openfilename = filePath;

					string fileName = Path.GetFileName(filePath);//获取文件名字

					string curPath = GetCurExePath() + @"\Ini";

					if (!Directory.Exists(curPath))
					{
						Directory.CreateDirectory(curPath);
					}

					curPath = curPath + @"\" + fileName;//--获取lwf文件名代号炒作的文件名--保存更新的路径

					int indextmp= curPath.IndexOf(".lwf", 0, StringComparison.OrdinalIgnoreCase);

					curPath = curPath.Substring(0,indextmp);//--获取lwf文件名代号炒作的文件名

					curPath = curPath + ".xml"	;		
					//--读取lwf文件为结构体数据，并保存操作好的文件到更新的文件里面；目的只要xml文件，去点lwf文件
					int nRet = g_SystemTubeData.ReadSystemTubeDataFormLwf(filePath,curPath);

					if (nRet == -1)
					{
						MessageBox.Show("打开的文件文件错误！");

						openfilename = "无打开文件";

						return;
					}
					//--导入会抓大作的更新xml文件，获得当前布局，并初始化相应参数和界面显示
					g_SystemTubeData.ReadSystemTubeDataFormXml(curPath);

					g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);
					
					g_SystemTubeData.SetScaleStep(0);

					g_SystemTubeData.ResetOffset();
					
					g_SystemTubeData.SetWorkMode(0, 0, 0);//工作默认为选择状态
				
					g_SystemTubeData.SelectClear();
					//--更新工程项目配置
					m_setProjectWnd.SetOpenData(g_SystemTubeData);
					//--树状结构刷新
					CreateTree();

					m_SelectLevel = -1;

					m_SelectControl = 0;

					m_SelectPort = 0;
					//--备份数据更新
					BackupSave();
					//--界面刷新
					RefreshDisplay(0);

					m_closeflg = 1;//--文件打开标识

					g_SystemTubeDataOpen = g_SystemTubeData.Copy();//此时g_SystemTubeData和g_SystemTubeDataOpen一样，保存一份是为判断最总操作是否对文件有修改
					//脉冲相关配置修改
					UpdateNumCheckedStatus();

				}

			}

		}

		//保存操作，有文件名的话，直接保存，没有文件名的话，弹出对话框
		void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Empty openfilename means a new project that has never been saved.
			if (openfilename == "")//没打开的话也可以保存，直接等价于另存为操作
			{
				saveasToolStripMenuItem_Click(sender, e);

				return;


			}

			// Any name that is not lwf, such as an imported plan.dxf, goes to save-as, so the
			// source dxf is never overwritten.
			if (openfilename.Substring(openfilename.LastIndexOf(".") + 1).ToLower() != "lwf")//非lwf文件格式的最总文件的保存，也等价于远处为操作
			{
				saveasToolStripMenuItem_Click(sender, e);

				return;

			}

			string filePath = openfilename;

			string fileName = Path.GetFileName(filePath);

			string curPath = GetCurExePath() + @"\Ini";

			if (!Directory.Exists(curPath))
			{
				Directory.CreateDirectory(curPath);
			}
			//lwf文件保存，先更新xml文件，然后导出为lwf格式(仅代表处理脉冲，如果以后要加配置参数，在此操作即可，当前仅为脉冲)
			curPath = curPath + @"\" + fileName;//xml文件路径的确定，覆盖以前的xml文件即可；此xml文件仅为操作更新保留的结构体数据，并未加入其中
			// As in the open path, plan.lwf maps to Ini\plan.xml; that xml is rewritten from the
			// layout and then converted into the lwf.
			int indextmp = curPath.IndexOf(".lwf", 0, StringComparison.OrdinalIgnoreCase);

			curPath = curPath.Substring(0, indextmp);

			curPath = curPath + ".xml";
			//文件存在则删除
			if (File.Exists(curPath))
			{

				File.Delete(curPath);

			}
			//内部结构转换为xml文件
			g_SystemTubeData.WriteSystemTubeDataToXml(curPath);
			//转换出lwf文件
			if (g_SystemTubeData.WriteSystemTubeDataToLwf(curPath, filePath) == -1)
			{
				// On failure m_closeflg keeps its value, which exitToolStripMenuItem_Click reads
				// as an unfinished save.
				MessageBox.Show("保存失败！");
				return;
			}
			//文件写完
			m_closeflg = -1;

			//弹出提示是否保存成功
			if (m_close == false)
			MessageBox.Show("保存成功");

			g_SystemTubeDataOpen = g_SystemTubeData.Copy();//更新打开数据，当做文件打开后的数据合理

		    //获取启动信息处理文件，包括配置文件信息
			string path = GetCurExePath();

			path = path + "\\ini\\Config_wire.ini";

			// Rewrites ini\Config_wire.ini so the next start reopens this file. Each WriteValue
			// call passes section, value, then key, and filepath is the key GetL9setInfor reads
			// back.
			IniFileReadAndWrite iniFileReadAndWrite = new IniFileReadAndWrite(path);

			int vpointNum = g_SystemTubeData.GetVpointNum();

			int hpointNum = g_SystemTubeData.GetHpointNum();

			int controlNum = g_SystemTubeData.GetControlNum();

			int pointNum = g_SystemTubeData.AllTubeNum();
			//保存配置文件信息
			iniFileReadAndWrite.WriteValue("information",
			openfilename, "filepath");
			iniFileReadAndWrite.WriteValue("information",
			pointNum.ToString(), "pointNum");
			iniFileReadAndWrite.WriteValue("information",
			vpointNum.ToString(), "VpointNum");
			iniFileReadAndWrite.WriteValue("information",
			hpointNum.ToString(), "HpointNum");
			iniFileReadAndWrite.WriteValue("information",
			controlNum.ToString(), "ControlNum");

		}

		//另存为操作=已被弹出窗口，选择路径和文件名字，然后导出lwf文件，和当前xml配置
		void saveasToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Runs the same xml-then-lwf write as saveToolStripMenuItem_Click for a path picked in
			// a dialog. Cancelling changes nothing, including m_closeflg, which
			// exitToolStripMenuItem_Click relies on.
			SaveFileDialog savefile = new SaveFileDialog();

			savefile.InitialDirectory = Application.ExecutablePath;

			savefile.Filter = "LWF文件|*.lwf";

			savefile.FilterIndex = 1;

			if (savefile.ShowDialog() == DialogResult.OK)
			{
				string filePath = savefile.FileName;

				// openfilename takes the new path before writing, so later plain saves go to it.
				openfilename = filePath;

				string fileName = Path.GetFileName(filePath);

				string curPath = GetCurExePath() + @"\Ini";

				if (!Directory.Exists(curPath))
				{
					Directory.CreateDirectory(curPath);
				}

				curPath = curPath + @"\" + fileName;

				// For example, D:\show\out.lwf gives out.xml in the Ini folder next to the
				// program.
				int indextmp = curPath.IndexOf(".lwf", 0, StringComparison.OrdinalIgnoreCase);

				curPath = curPath.Substring(0, indextmp);

				curPath = curPath + ".xml";


				g_SystemTubeData.WriteSystemTubeDataToXml(curPath);

				int nRet = g_SystemTubeData.WriteSystemTubeDataToLwf(curPath, filePath);

				if (nRet == -1)
				{

					MessageBox.Show("保存失败！");
					return;

				}
				// Marks the project as saved and takes a fresh baseline copy for the change check
				// on exit.
				m_closeflg = -1;
				g_SystemTubeDataOpen = g_SystemTubeData.Copy();
				if (m_close == false)
					MessageBox.Show("保存成功");

				string path = GetCurExePath();

				path = path + "\\ini\\Config_wire.ini";

				IniFileReadAndWrite iniFileReadAndWrite = new IniFileReadAndWrite(path);

				int vpointNum = g_SystemTubeData.GetVpointNum();

				int hpointNum = g_SystemTubeData.GetHpointNum();

				int controlNum= g_SystemTubeData.GetControlNum();

				int pointNum= g_SystemTubeData.AllTubeNum();

				iniFileReadAndWrite.WriteValue("information",
				openfilename, "filepath");
				iniFileReadAndWrite.WriteValue("information",
				pointNum.ToString(), "pointNum");
				iniFileReadAndWrite.WriteValue("information",
				vpointNum.ToString(), "VpointNum");
				iniFileReadAndWrite.WriteValue("information",
				hpointNum.ToString(), "HpointNum");
				iniFileReadAndWrite.WriteValue("information",
				controlNum.ToString(), "ControlNum");


			}
		}

		//写bin文件
		void writeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Writes the layout through SavetoBinFile and then shows a confirmation.
			g_SystemTubeData.SavetoBinFile();
            MessageBox.Show("Bin File Write Success");
		}
		#endregion

		//将Dxf文件倒入程序中的布局能自动摆放里面
		void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			
			//根据初始化的启动文件是否存在，如果不存在则直接打开了
			if(m_ninisetfileinfor == 1)
			{

				// Start-up path: imports the file stored in the ini file, which openfilename
				// already holds.
				string fileInputPath = openfilename;

				CDxfInOutClass inOutclass = new CDxfInOutClass();

				bool retflg = inOutclass.GetDxfData(fileInputPath);
				// A false result stops the import before the layout is touched.
				if (retflg == false)
				{

					MessageBox.Show("dxf文件加载失败!");
					openfilename = "无打开文件";

					return;

				}

				// InputReadDxftoSystemTube fills the current layout object. The view reset, tree
				// rebuild and baseline copy that follow mirror the lwf open path.
				inOutclass.InputReadDxftoSystemTube(g_SystemTubeData);

				g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);

				g_SystemTubeData.SetScaleStep(0);
				g_SystemTubeData.ResetOffset();
				g_SystemTubeData.SetWorkMode(0, 0, 0);

				g_SystemTubeData.SelectClear() ;//选择的要去掉
				CreateTree();

				m_SelectLevel = -1;

				m_SelectControl = 0;

				m_SelectPort = 0;
				RefreshDisplay(0);
				BackupSave();
				g_SystemTubeDataOpen = g_SystemTubeData.Copy();
				m_closeflg = 2;//不要忘记设置防止退出关闭程序时候不保存
				UpdateNumCheckedStatus();
				return;

			}					

			// Dialog path: openfilename is set only after GetDxfData succeeds.
			OpenFileDialog opfile = new OpenFileDialog();
			opfile.InitialDirectory = Application.ExecutablePath;
			opfile.Filter = "异形文件|*.DXF;*.dxf";
			opfile.FilterIndex = 1;
			if (opfile.ShowDialog() == DialogResult.OK)
			{

				string filePath = opfile.FileName;

				CDxfInOutClass inOutclass = new CDxfInOutClass();

				bool retflg= inOutclass.GetDxfData(filePath);
				if(retflg==false)
				{

					MessageBox.Show("dxf文件加载失败!");
					openfilename = "无打开文件";

					return;
				
				}

				//打开的文件名保存后续操作用
				openfilename = filePath;

				inOutclass.InputReadDxftoSystemTube(g_SystemTubeData);

				g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);

				g_SystemTubeData.SetScaleStep(0);

				g_SystemTubeData.ResetOffset();

				g_SystemTubeData.SelectClear() ;//选择的要去掉
				
				g_SystemTubeData.SetWorkMode(0, 0, 0);
				CreateTree();

				m_SelectLevel = -1;

				m_SelectControl = 0;

				m_SelectPort = 0;
				RefreshDisplay(0);
				BackupSave();
				g_SystemTubeDataOpen = g_SystemTubeData.Copy();
				m_closeflg = 2;//不要忘记设置防止退出关闭程序时候不保存
				UpdateNumCheckedStatus();

			}   

		}

		//导出菜单，仅做提示
		void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{

			MessageBox.Show("You Clicked Menu Item 导入]");

		}

		//工程重新设定，可以色头和基本点距离以及灯点大小
		void setProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Seeds the dialog with the current controller count. Unlike NewProject_Click, this
			// does not call settingwnd_Load, so the dialog keeps its last values.
			m_setProjectWnd.SetCurrtInfor(g_SystemTubeData.GetControlNum());	//设定当前白下的控制器个数

			m_setProjectWnd.ShowDialog();

			if (m_setProjectWnd.DialogResult != DialogResult.OK)
			{

				return;
			}


			//工程相关配置
			g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);
			// Grid, lamp size and spacing are applied to the existing layout without Clear. The
			// controller count goes through AddOrdeleteControl, which keeps tree and data in step.
			g_SystemTubeData.SetSystemTube(m_setProjectWnd.HorzontalNum, m_setProjectWnd.VerticalNum);
			g_SystemTubeData.SetScaleStep(0);
			g_SystemTubeData.SetTubeSize(m_setProjectWnd.LampDiameter);
			g_SystemTubeData.SetTubeSpace(m_setProjectWnd.m_LampDistance);
			
			//不会去清除已有数据，仅为增加和删除控制器的个数
			int total = m_setProjectWnd.m_Ctreenum;

			// AddOrdeleteControl itself calls BackupSave and RefreshDisplay(0).
			AddOrdeleteControl(total);

			BackupSave();

			RefreshDisplay(0);

		}

		//上下左右移动--快捷键
		void MainWnd_KeyDown(object sender, KeyEventArgs e)
		{

			// KeyPreview is on, so these keys reach the form before the focused control. Before
			// MainWnd_Load the data is null and keys are ignored.
			if (g_SystemTubeData == null)
				return;
			// Arrow keys pan by the lamp distance; for example, a value of 12 shifts the offset by
			// -12 in X for Left and by +12 in Y for Down.
			int adjust = g_SystemTubeData.GetLampDistance();
			if (e.KeyCode == Keys.Left)
			{
				g_SystemTubeData.SetOffsetAdjust((-adjust), 0);
				RefreshDisplay(1);

				return;
			}
			if (e.KeyCode == Keys.Right)
			{
				g_SystemTubeData.SetOffsetAdjust(adjust, 0);
				RefreshDisplay(1);

				return;
			}
			if (e.KeyCode == Keys.Up)
			{
				g_SystemTubeData.SetOffsetAdjust(0, (-adjust));
				RefreshDisplay(1);

				return;
			}
			if (e.KeyCode == Keys.Down)
			{
				g_SystemTubeData.SetOffsetAdjust(0, adjust);
				RefreshDisplay(1);

				return;
			}
			if (e.KeyCode == Keys.Delete)//删除操作
			{

				// Deletion is refused while a drag, marquee or placement is in progress.
				if (m_MoveState != MoveState.Idle)
					return;
				
				if (e.Control)//带control键则删除全部选中
				{

					g_SystemTubeData.DeleteTubeSelect();
				}
				else if (0 != g_SystemTubeData.SetRefPoint(m_MouseCurrent.X, m_MouseCurrent.Y))//不带control删除光标所在的，光标在背景中无效果
				{
					// SetRefPoint returns 0 when the cursor is on blank canvas, so only a press
					// over a tube deletes it.
					g_SystemTubeData.DeleteTubeCurrent();

				}

				// A snapshot is taken whether or not anything was deleted.
				RefreshDisplay(1);
				BackupSave();
				return;
			}
			if (e.KeyCode == Keys.D)//屏蔽和显示脉冲序号操作
			{
				g_SystemTubeData.ChangeNumMode();
				RefreshDisplay(1);

				return;
			}
			// Ctrl+Z and Ctrl+Y are tested before the plain S and Z keys and return, so Ctrl+Z
			// never reaches the Z branch below.
			if (e.Modifiers==Keys.Control&& e.KeyCode == Keys.Z)//撤销操作
			{
				BackupUndo();
				RefreshDisplay(0);
				// RestoreFrom rebuilds the tree with new, collapsed nodes, so it is expanded
				// again.
				ControlTree.ExpandAll();
				return;
			}
			if (e.Modifiers==Keys.Control && e.KeyCode == Keys.Y)//重复操作
			{
				BackupRedo();
				RefreshDisplay(0);
				ControlTree.ExpandAll();
				return;
			}
			if (e.KeyCode == Keys.S)//盒子增加的tube倒数左循环摆放
			{

				// S and Z only switch the pattern of a marquee add in progress; otherwise the key
				// falls through the later checks and does nothing.
				if (m_MoveState == MoveState.MarqueeAdd)
				{

					g_SystemTubeData.m_AutoGen.S_Z_Mode=0;

					RefreshDisplay(1);
					return;
				}
				
			}
			if (e.KeyCode == Keys.Z)//盒子增加的tube倒数右循环摆放
			{
				if (m_MoveState == MoveState.MarqueeAdd)
				{

					g_SystemTubeData.m_AutoGen.S_Z_Mode = 1;

					RefreshDisplay(1);
					return;
				}

			}
			if (e.KeyCode == Keys.A)	//自动布线
			{

				// A starts automatic wiring only in manual wiring mode, work mode 1.
				if (g_SystemTubeData.m_WorkMode == 1)
				{

					AutoWiring(1);

				}
				return;
				
			}
			if (e.KeyCode == Keys.Escape)//回退操作
			{

				// Escape steps back one level at a time: a move in progress is cancelled first;
				// otherwise mode 2 goes to 1, and 1 goes to 0.
				if (m_MoveState != MoveState.Idle)
					MoveModeCancel();
				else if (g_SystemTubeData.m_WorkMode == 2)//快速摆放返回手动布线
				{
					g_SystemTubeData.m_WorkMode = 1;

				}
				else if (g_SystemTubeData.m_WorkMode == 1)//手动布线返回选择状态
				{
					g_SystemTubeData.m_WorkMode = 0;

				}

				RefreshDisplay(1);

				return;
			}
		}

		void MainWnd_KeyUp(object sender, KeyEventArgs e)
		{
			if (g_SystemTubeData == null)
				return;

			g_SystemTubeData.GetLampDistance();
		}

		//左边控制器树选择,状态栏更新选择的哪个控制器
		void ControlTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string nodename = e.Node.Text;

			// Only port nodes, level 2, update the status text; the next RefreshDisplay replaces
			// it with the data's status string.
			if (2 == e.Node.Level)
			{
				this.statusBar.Items[0].Text = nodename;
			}

		}


		//树操作右键菜单腮红
		void ControlTree_MouseUp(object sender, MouseEventArgs e)
		{
			// The hit test uses the cursor position at release, converted to tree coordinates.
			TreeView tv = sender as TreeView;
			Point newp = tv.PointToClient(System.Windows.Forms.Cursor.Position);
			TreeViewHitTestInfo hitTestInfo = tv.HitTest(newp.X, newp.Y);
			TreeNode tn = hitTestInfo.Node;

			// All tree menus are hidden first, so only the one matching the clicked level stays
			// open.
			contextMenuStrip1.Hide();
			contextMenuStrip2.Hide();
			contextMenuStrip4.Hide();


			if (tn != null && MouseButtons.Right == e.Button)
			{
				// A right click also selects the node, so the selection fields set below match the
				// target of the menu that opens.
				tv.SelectedNode = tn;
				if (tn.Level == 0)
				{
					m_SelectLevel = 0;
					tv.ContextMenuStrip = contextMenuStrip2;
					this.contextMenuStrip2.Show(tv, newp);
				}
				else if (1 == tn.Level)
				{
					m_SelectLevel = 1;

					m_SelectControl = tn.Index;

					tv.ContextMenuStrip = contextMenuStrip4;
					contextMenuStrip4.Show(tv, newp);

				}
				else if (2 == tn.Level)
				{
					m_SelectLevel = 2;

					m_SelectControl = tn.Parent.Index;
					m_SelectPort = tn.Index;
					tv.ContextMenuStrip = contextMenuStrip1;
					this.contextMenuStrip1.Show(tv, newp);

				}

			}
			else if (tn == null && MouseButtons.Right == e.Button)
			{

				// A right click on empty tree space clears the selection and shows the port menu.
				// Its handlers then see level -1: clear and delete return, and manual wiring
				// starts without a port.
				m_SelectLevel = -1;

				m_SelectControl = -1;

				tv.ContextMenuStrip = contextMenuStrip1;
				this.contextMenuStrip1.Show(tv, newp);
			}
			else if (tn != null && MouseButtons.Left == e.Button)
			{
				if (tn.Level == 1)
				{
					//控制器选取

					m_SelectLevel = 1;

					m_SelectControl = tn.Index;

					g_SystemTubeData.treeSelectPort(m_SelectControl, 0, 0);//0  控制器的选择，不需要端口参数

					RefreshDisplay(0);



				}
				else if (tn.Level == 2)
				{
					//端口的选择
					m_SelectLevel = 2;

					m_SelectControl = tn.Parent.Index;
					m_SelectPort = tn.Index;

					g_SystemTubeData.treeSelectPort(m_SelectControl, m_SelectPort,1);//1 端口的选择

					RefreshDisplay(0);

				}



			}

		}
		#region 树菜单右键操作, button 1 haved drop menu
		void contextMenu_HandWiring(object sender, EventArgs e)
		{
			// With a port chosen in the tree, wiring starts on that port; otherwise -1 is passed,
			// the same value used when no tube is found under the cursor.
			if (m_SelectLevel == 2)
			{


				g_SystemTubeData.SetWorkMode(1, m_SelectControl, m_SelectPort);
			}
			else
			{
				g_SystemTubeData.SetWorkMode(1, -1, 0);
			}

		}
		void contextMenu_AutoWiring(object sender, EventArgs e)
		{
			AutoWiring(0);
		}
		void contextMenu_postion(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item [" + (sender as ToolStripMenuItem).Text + "]");

		}

		void contextMenu_LampColor(object sender, EventArgs e)
		{

			ColorDialog colorDialog = new ColorDialog();

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				// The colour reaches the data as the packed ARGB int from Color.ToArgb.
				int argb = colorDialog.Color.ToArgb();

				g_SystemTubeData.SetPortTubeColor(m_SelectControl, m_SelectPort, argb);

				BackupSave();

				RefreshDisplay(0);
			}



		}




		void contextMenu_LampLink(object sender, EventArgs e)
		{

			ColorDialog colorDialog = new ColorDialog();

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				int argb = colorDialog.Color.ToArgb();

				g_SystemTubeData.SetPortWireColor(m_SelectControl, m_SelectPort, argb);

				BackupSave();

				RefreshDisplay(0);
			}



		}



		#endregion

		//拖拽控制器个数，也可以增加和删除指定个数，尽在尾端操作，如果要删除指定的控制器，
		//在删除操作的基础上增加排序排出指定的控制器或者让指定的控制器排在最后一个删除即可

		private void AddOrdeleteControl(int newNum)
		{

			// Controllers are added or removed only at the end. For example, going from 5 to 3
			// deletes data index 4 and then 3, and tree nodes 4 and 3 are removed with them.
			int curentNum = g_SystemTubeData.GetControlNum();//当前控制器个数

			//添加部分
			if (curentNum < newNum)
			{

				int addnum = newNum - curentNum;

				for (int i = 0; i < addnum; i++)
				{
					// newVal is the zero-based index the new controller gets, so its label is one
					// higher; the sixth controller gets index 5 and label 6.
					int newVal = g_SystemTubeData.GetControlNum();

					g_SystemTubeData.AddControl();  //增加一个控制器

					TreeNode node = new TreeNode();//树控件同步增加一个结点

					node.Text = (newVal + 1).ToString() + "号控制器";

					ControlTree.Nodes[0].Nodes.Add(node);

					CreatePortNode(node, newVal);//结点增加的同时端口数据同步到树

				}

			}
			//数目减少部分
			else if (curentNum > newNum)
			{

				int delnum = curentNum - newNum;

				for (int i = 0; i < delnum; i++)
				{

					g_SystemTubeData.DeleteControl(g_SystemTubeData.GetControlNum() - 1);//控制器数据和布局都会减少，尽在最后一个删除

					int node_num = g_SystemTubeData.GetControlNum();

					ControlTree.Nodes[0].Nodes.RemoveAt(node_num);//控制器数据的同时，控制器的树形结构结点也同步减少

				}

				//需要看看m_SelectControl这个是否超出界限，超出则默认选择第一个
				if (m_SelectControl >= g_SystemTubeData.GetControlNum())
				{

					// Shrinking can leave the selection past the end, such as controller 4
					// selected after going from 5 to 3; it then falls back to controller 0, port
					// 0.
					m_SelectControl = 0;
					m_SelectPort = 0;

				}

			}

			ControlTree.Nodes[0].ExpandAll();

			BackupSave();

			RefreshDisplay(0);






		}

		//树右键菜单增加控制器--只是指尾端增加
		void ControlListAddControl(object sender, EventArgs e)
		{
			// Adds one controller at the end, with the same steps AddOrdeleteControl uses for each
			// added controller.
			int newVal = g_SystemTubeData.GetControlNum();

			g_SystemTubeData.AddControl();

			TreeNode node = new TreeNode();

			node.Text = (newVal + 1).ToString() + "号控制器";

			ControlTree.Nodes[0].Nodes.Add(node);

			CreatePortNode(node, newVal);			
			ControlTree.Nodes[0].ExpandAll();

			BackupSave();

			RefreshDisplay(0);


		}


		//控制器个数手动设置
		void SetControlListNum(object sender, EventArgs e)
		{
			int totalnum = g_SystemTubeData.GetControlNum();

			m_setcontrolnumwnd.SetControlNum(totalnum);

			m_setcontrolnumwnd.ShowDialog();

			if (m_setcontrolnumwnd.DialogResult == DialogResult.OK)
			{
				//输入的为新的控制器个数
				int newtotalnum = m_setcontrolnumwnd.GetControlNum();

				AddOrdeleteControl(newtotalnum);

			}

			RefreshDisplay(0);
		}

		//未用
		void SaveProjectPatten(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item SaveProjectPatten]");

		}
		//复制控制箱或者端口
		void CopyControl(object sender, EventArgs e)
		{

			copySubTubeData.Clear();
			if (m_SelectControl >= 0)
			{

				copySubTubeData = g_SystemTubeData.CopyControlformList(m_SelectControl);


			}
			// A controller copy can be pasted only onto a controller; see
			// 粘贴PToolStripButton_Click.
			m_CopyMode = 0;

		}

		void CopyControlPort(object sender, EventArgs e)
		{

			copyportdata.Clear();

			copyportdata = g_SystemTubeData.CopyPortFromList(m_SelectControl, m_SelectPort);

			// A port copy can be pasted only onto a port.
			m_CopyMode = 1;


			RefreshDisplay(0);
		}


		//粘帖--按照刚才复制的方法，来操作
		void ReplaceStick(object sender, EventArgs e)
		{
			// The tree is not rebuilt; RefreshDisplay rewrites the port counts of the existing
			// nodes.
			g_SystemTubeData.ReplaceStick(copySubTubeData, m_SelectControl);
			BackupSave();
			RefreshDisplay(0);

		}

		void ReplaceStickport(object sender, EventArgs e)
		{

			g_SystemTubeData.ReplaceStickPort(copyportdata, m_SelectControl, m_SelectPort);
			BackupSave();
			RefreshDisplay(0);
		}
		//增加控制箱操作-然后鼠标移动操作等等，鼠标操作，可以插入多个到界面
		void AddStick(object sender, EventArgs e)
		{
			// Sets the move state to CpyAdd here and in the data directly, without MoveModeSet.
			// The next MainPic moves redraw, and the next release in mode 0 or 1 places it through
			// MoveModeEnd.
			m_MoveState = MoveState.CpyAdd;	//移动状态设置
			g_SystemTubeData.MoveStateSet(MoveState.CpyAdd);//操作动作的界面生成

			g_SystemTubeData.SetAddStickIndex(m_SelectControl);//设置加入坐标


		}

		void ModifyProjectLampType(object sender, EventArgs e)
		{
			MessageBox.Show("You Clicked Menu Item ModifyProjectLampType]");

		}
		//清除控制箱数据
		void ClearControlData(object sender, EventArgs e)
		{
			// Serves both the root menu and the controller menu. From a controller node (level 1)
			// it clears a 1-based range of that controller's ports; otherwise it clears a 1-based
			// range of whole controllers.
			clearordeleteportdatawnd clearforceportdataWnd = new clearordeleteportdatawnd();

			//控制器布线清除子菜单点击操作
			if (m_SelectLevel == 1)
			{
				int totalnum = g_SystemTubeData.PortNum(m_SelectControl);

				clearforceportdataWnd.SetMode(2);//操作模式

				clearforceportdataWnd.SetCurControlNum(totalnum);//当前控制器的端口个数

				clearforceportdataWnd.ShowDialog();

				//进行清楚操作
				if (clearforceportdataWnd.DialogResult == DialogResult.OK)
				{
					int StartControl = clearforceportdataWnd.GetStartControl();

					int EndControl = clearforceportdataWnd.GetEndControl();

					for (int i = StartControl; i <= EndControl; i++)
					{
						// Converts the dialog's 1-based numbers; for example, ports 2 to 4 clear
						// indices 1, 2 and 3.
						g_SystemTubeData.ClearControl(m_SelectControl, (i - 1));

					}

					BackupSave();
					RefreshDisplay(0);


				}

			}
			else
			{
				int totalnum = g_SystemTubeData.GetControlNum();

				//清楚控制器布线指定端口的清楚操作
				clearforceportdataWnd.SetMode(1);

				clearforceportdataWnd.SetCurControlNum(totalnum);

				clearforceportdataWnd.ShowDialog();

				//进行清楚操作
				if (clearforceportdataWnd.DialogResult == DialogResult.OK)
				{
					int StartControl = clearforceportdataWnd.GetStartControl();

					int EndControl = clearforceportdataWnd.GetEndControl();

					for (int i = StartControl; i <= EndControl; i++)
					{
						g_SystemTubeData.ClearControl((i - 1));

					}
					BackupSave();
					RefreshDisplay(0);
				}


			}


		}

		//树右键菜单操作 -- 清除端口操作
		void ClearPortData(object sender, EventArgs e)
		{
			string tipstr;

			if (m_SelectLevel == 1)
			{
				// Messages show 1-based numbers, so index 0 reads as 1.
				tipstr = "确认要清除主控" + (m_SelectControl + 1).ToString() + "的数据吗?";

			}
			else if (m_SelectLevel == 2)
			{
				tipstr = "确认要清除端口" + (m_SelectPort + 1).ToString() + "的数据吗?";

			}
			else
			{
				return;

			}

			if (MessageBox.Show(tipstr, "提示", MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question) == DialogResult.OK)
			{

				if (m_SelectLevel == 1)
				{
					g_SystemTubeData.ClearControl(m_SelectControl);

				}
				else if (m_SelectLevel == 2)
				{
					g_SystemTubeData.ClearControl(m_SelectControl, m_SelectPort);

				}
				else
				{
					return;

				}
				BackupSave();
				RefreshDisplay(0);

			}

		}

		//树右键菜单操作 -- 清除控制器操作
		void DeleteControlList(object sender, EventArgs e)
		{

			clearordeleteportdatawnd clearControldataWnd = new clearordeleteportdatawnd();

			int totalnum = g_SystemTubeData.GetControlNum();

			//清除控制器志操作选择一个范围删除

			clearControldataWnd.SetMode(0);

			clearControldataWnd.SetCurControlNum(totalnum);

			clearControldataWnd.ShowDialog();

			//进行清楚操作
			if (clearControldataWnd.DialogResult == DialogResult.OK)
			{
				int StartControl = clearControldataWnd.GetStartControl();

				int EndControl = clearControldataWnd.GetEndControl();

				// Deleting at StartControl - 1 on every pass works because later controllers shift
				// down: a range of 2 to 4 removes index 1 three times, taking out controllers 2, 3
				// and 4. Tree nodes are removed at the same index to stay aligned.
				for (int i = StartControl; i <= EndControl; i++)
				{
					g_SystemTubeData.DeleteControl(StartControl - 1);


					ControlTree.Nodes[0].Nodes.RemoveAt(StartControl - 1);


				}

				// Relabels the remaining controller nodes so their numbers run from 1 to n again.
				for (int i = 0; i < g_SystemTubeData.GetControlNum(); i++)
				{
					ControlTree.Nodes[0].Nodes[i].Text = (i + 1).ToString() + "号控制器";
				}

				// The old index may no longer exist, so the selection is cleared.
				m_SelectControl = -1;

				BackupSave();

				RefreshDisplay(1);

			}


		}


		//树右键菜单操作 -- 指定控制器后移
		void InsertControl(object sender, EventArgs e)
		{
			// A new controller goes in at the selected index, and those after it move up one
			// place; the tree gets a matching node at the same position.
			g_SystemTubeData.InsertControl(m_SelectControl);

			TreeNode node = new TreeNode();

			ControlTree.Nodes[0].Nodes.Insert(m_SelectControl, node);

			CreatePortNode(node, m_SelectControl);
			for (int i = 0; i < g_SystemTubeData.GetControlNum(); i++)
			{
				TreeNode a = ControlTree.Nodes[0].Nodes[i];

				ControlTree.Nodes[0].Nodes[i].Text = (i + 1).ToString() + "号控制器";
				//重置从原来结点扣数据
				for (int j = 0; j < 8; j++)
				{

					// Port labels here are placeholders with a count of 0, and RefreshDisplay
					// rewrites every one with the real count. The inner loop needs the eight port
					// nodes that CreatePortNode gives each controller.
					a.Nodes[j].Text
					= "控制器" + (i + 1).ToString() + "  端口" + (j + 1).ToString() + "  灯具数" + "0";
				}


			}
			m_SelectControl = -1;
			BackupSave();
			RefreshDisplay(1);

		}

		void SetControlWireColor(object sender, EventArgs e)
		{

			ColorDialog colorDialog = new ColorDialog();

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				int argb = colorDialog.Color.ToArgb();

				g_SystemTubeData.SetControlWireColor(m_SelectControl, argb);

				BackupSave();
				RefreshDisplay(0);
			}

		}


		void SetControlPointColor(object sender, EventArgs e)
		{


			ColorDialog colorDialog = new ColorDialog();

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				int argb = colorDialog.Color.ToArgb();


				g_SystemTubeData.SetControlPointColor(m_SelectControl, argb);

				BackupSave();
				RefreshDisplay(0);
			}



		}

		/// <summary>
		/// Shared by the controller and port menus; m_SelectLevel decides between removing a
		/// controller along with its tree node and removing one port.
		/// </summary>
		void DeleteControl(object sender, EventArgs e)
		{
			string tipstr;

			if (m_SelectLevel == 1)
			{
				tipstr = "确认要删除主控" + (m_SelectControl + 1).ToString() + "吗?";
			}
			else if (m_SelectLevel == 2)
			{
				tipstr = "确认删除端口" + (m_SelectPort+1).ToString() + "吗？"+"\n"+
				   "删除后" +(m_SelectPort + 1).ToString()+ "以下端口会各向上移一个位置。";
			}
			else
			{
				return;
			}

			if (MessageBox.Show(tipstr, "提示", MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question) == DialogResult.OK)
			{

				if (m_SelectLevel == 1)
				{
					g_SystemTubeData.DeleteControl(m_SelectControl);


					ControlTree.Nodes[0].Nodes.RemoveAt(m_SelectControl);


					for (int i = 0; i < g_SystemTubeData.GetControlNum(); i++)
					{
						ControlTree.Nodes[0].Nodes[i].Text = (i + 1).ToString() + "号控制器";
					}
				}
				else if (m_SelectLevel == 2)
				{
					// Port nodes stay, since each controller always shows eight; RefreshDisplay
					// updates their counts after the deletion.
					g_SystemTubeData.DeletePort(m_SelectControl, m_SelectPort);

				}
				else
				{
					return;
				}

				BackupSave();
				RefreshDisplay(0);



			}



		}
		#region 主相关操作
		void MainPanel_MouseWheel(object sender, MouseEventArgs e)
		{
		}

		void MainPanel_MouseClick(object sender, MouseEventArgs e)
		{
		}

		void MainPanel_MouseDown(object sender, MouseEventArgs e)
		{
		}

		void MainPanel_Paint(object sender, PaintEventArgs e)
		{
		}
		void MainPanel_MouseMove(object sender, MouseEventArgs e)
		{
			
		}


		void MainPic_MouseMove(object sender, MouseEventArgs e)
		{
			
			// Focus makes MainPic the control that gets mouse wheel events while the pointer moves
			// over it.
			MainPic.Focus();

			
			this.m_MouseCurrent.X = e.X;
			this.m_MouseCurrent.Y = e.Y;
			//抬起出现跳变的操作，则这一次不按照拖动操作走
			if (this.m_MaskNextUp == 1)
			{

				RefreshDisplay(1);
				
				return;
			}


	            //快速摆放状态，只刷新界面
				if (this.m_MoveState == MoveState.FastPlace)
				{

					RefreshDisplay(1);

					return;

				}
				//鼠标按下左键，移动的是布线操作
				if (g_SystemTubeData.m_WorkMode == 1)
				{
					// In wiring mode, a left drag from blank canvas starts a marquee add, and one
					// from a tube starts a tube drag; while a marquee add runs, each move resizes
					// its box. MoveModeSet records the state only if the data accepts it.
					if ( e.Button == MouseButtons.Left)//左键且布线情况
					{
						

							if (this.m_MoveState == MoveState.Idle)//操作为非布线灯点的操作
							{
								if (this.m_ClickState == ClickState.Blank)//鼠标按下为空白位置，则做框选增加灯点
								{
									this.MoveModeSet(MoveState.MarqueeAdd);

									g_SystemTubeData.MarqueeChange(m_MouseCurrent.X, m_MouseCurrent.Y);

								}
								else if(this.m_ClickState == ClickState.Tube)//鼠标按下的位置为灯点，则做从一个灯点拖动至另一个灯点
								{
									this.MoveModeSet(MoveState.DragTube);


								}


							}
							else if (this.m_MoveState == MoveState.MarqueeAdd)//框选增加时更新框的大小
							{
								g_SystemTubeData.MarqueeChange(m_MouseCurrent.X, m_MouseCurrent.Y);

							}
						
						


					}

					RefreshDisplay(1);//仍然为默认 布线状态

					return;


				}

				//--非布线或者脉冲发生情况下的鼠标拖动操作相关设置
				//鼠标按下左键，移动的是选择操作
				if (g_SystemTubeData.m_WorkMode == 0)
				{
					// In select mode, a left drag takes its action from m_ClickState: blank gives
					// a marquee select, Ctrl on blank a Ctrl marquee, a tube a tube drag, and a
					// selected tube a drag of the whole selection. Ctrl on a tube starts nothing,
					// so MouseUp handles it as a click.
					if ( e.Button == MouseButtons.Left)//左键且不是布线
					{
						
                           if (this.m_MoveState == MoveState.Idle)
							{
								if (this.m_ClickState == ClickState.Blank)//鼠标按下位置没有灯点时，作为框选操作
								{
									this.MoveModeSet(MoveState.MarqueeSelect);//框选操作
								}
								else if (this.m_ClickState == ClickState.CtrlBlank)//按下ctr,左键后的框选操作
								{
									this.MoveModeSet(MoveState.CtrlMarqueeSelect);




								}
								else if (this.m_ClickState == ClickState.Tube)//非布线操作，鼠标按下的位置为灯点，则做从一个灯点拖动至另一个灯点，防止误操作
								{
									//直接拖动操作
									this.MoveModeSet(MoveState.DragTube);

								}
								else if (this.m_ClickState == ClickState.Select)//非布线操作已选择状态做拖动操作，相当于选择框整体移动操作
								{

									this.MoveModeSet(MoveState.DragSelect);

								}


							}


					}
                    
					RefreshDisplay(1);//仍然为默认 选择状态

					return;

				}
				//控制器 CpyAdd操作
				if (this.m_MoveState == MoveState.CpyAdd)
				{

					// Reached only when the work mode is neither 0 nor 1, since both of those
					// return above.
					RefreshDisplay(0);

				}

			}

		

		void MainPic_MouseDown(object sender, MouseEventArgs e)
		{
			MainPic.Focus();

			//--下一个鼠标抬起的操作保留，抬起有可能会产生跳动的操作，
			m_MaskNextUp = 0;
			//点击则左键右键处理没有什么区别，只是保留下一次抬开的标志
			if (e.Button == MouseButtons.Right)
			{

				// A right press clears the click state, so a drag that follows starts nothing.
				this.m_ClickState = ClickState.Idle;
				return;
			}
			//--网格摆放由一个窗口操作，则不会产生跳变
			if (this.m_MoveState == MoveState.MarqueeAdd)
			{
				// A marquee add already in progress keeps its state; the press is not
				// reclassified.
				return;
			}
			this.m_MouseCurrent.X = e.X;

			this.m_MouseCurrent.Y = e.Y;
			//--此模块主要记录按下的位置，并保存到结构体，结构体会检查鼠标按下位置是否在灯点上以及返回当前灯点在界面中的所属参数
			MousePointSave(m_MouseCurrent);

			// A result of 0 maps to Blank, 2 to Select, and any other value to Tube;
			// MousePointSave above has already set the same reference point.
			int clickpoint = g_SystemTubeData.SetRefPoint(this.m_MouseCurrent.X, this.m_MouseCurrent.Y);

			//如果按下ctrl键则不算默认操作
			if (Control.ModifierKeys == Keys.Control)
			{

				if (0 == clickpoint)
				{
					this.m_ClickState = ClickState.CtrlBlank;//--ctrl+空白位置

				}
				else if (2 == clickpoint)
				{
					this.m_ClickState = ClickState.CtrlSelect;//ctrl选择操作

				}
				else
				{
					this.m_ClickState = ClickState.CtrlTube;//--ctrl+位置为灯点上

				}

				return;
			}
			//正常的点击操作结果判断并设置变量值
			if (0 == clickpoint)
			{

				this.m_ClickState = ClickState.Blank;

			}
			else if (2 == clickpoint)
			{
				this.m_ClickState = ClickState.Select;

			}
			else
			{
				this.m_ClickState = ClickState.Tube;

			}

		}

		void MainPic_MouseUp(object sender, MouseEventArgs e)
		{
			//双击或取消之后的这一次抬起不做处理
			if (m_MaskNextUp == 1)
			{
				return;
			}
			//记录鼠标抬起位置
			this.m_MouseCurrent.X = e.X;
			this.m_MouseCurrent.Y = e.Y;
			//不同的操作模式，右键菜单/选择/布线三种，
			if (g_SystemTubeData.m_WorkMode == 1)
			{
				//手动布线时右键的弹出菜单
				if (e.Button == MouseButtons.Right)
				{

					// The menu is rebuilt on every right release, replacing and disposing the one
					// shown before (first the one filled by InitRightContentMenuItem). Its entries
					// act at the cursor position stored above.
					contextMenuStrip3.Dispose();
					contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip();
					this.contextMenuStrip3.Name = "contextMenuStrip3";
					this.contextMenuStrip3.Size = new System.Drawing.Size(61, 4);
					AddContextMenu("选择端口", contextMenuStrip3.Items, new EventHandler(this.RightMenuChangePort));
					AddContextMenu("删除灯具", contextMenuStrip3.Items, new EventHandler(this.RightMenuDelete));
					AddContextMenu("插入灯具", contextMenuStrip3.Items, new EventHandler(this.RightMenuInsert));
					AddContextMenu("移除连接", contextMenuStrip3.Items, new EventHandler(this.RightMenuRemove));
					AddContextMenu("取消选择", contextMenuStrip3.Items, new EventHandler(this.RightMenuClearSelect));

					this.contextMenuStrip3.Show(MainPic, m_MouseCurrent);

					//清除移动状态
					MoveModeClear();

					return;

				}
				else if (this.m_MoveState == MoveState.Idle)//操作放下状态
				{

					// A plain click in wiring mode, with no drag, adds a tube at the release
					// point.
					g_SystemTubeData.AddTube(m_MouseCurrent.X, m_MouseCurrent.Y);
					//清除移动状态
					MoveModeClear();

					m_ClickState = ClickState.Idle;

					RefreshDisplay(1);
					BackupSave();
					return;

				}
				else if (this.m_MoveState == MoveState.MarqueeAdd)//操作放下状态
				{

					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();
				}
			


				else if (this.m_MoveState == MoveState.FastPlace)//操作放下状态
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();


				}
				else if (m_MoveState == MoveState.DragTube)//拖动操作的放下
				{

					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();

				}


				else if (this.m_MoveState == MoveState.Insert)//插入操作的放下
				{

					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();

				}
				else if (this.m_MoveState == MoveState.CpyAdd)
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);
					BackupSave();

				}
				//清除移动状态
				MoveModeClear();


			}
			else if (g_SystemTubeData.m_WorkMode == 0)
			{
				//模式选择时的右键菜单
				if (e.Button == MouseButtons.Right)
				{
					// Same rebuild as in wiring mode, with the select-mode entries.
					contextMenuStrip3.Dispose();
					contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip();
					this.contextMenuStrip3.Name = "contextMenuStrip3";
					this.contextMenuStrip3.Size = new System.Drawing.Size(61, 4);
					AddContextMenu("手动布线", contextMenuStrip3.Items, new EventHandler(this.RightMenuStartWire));
					AddContextMenu("删除灯具", contextMenuStrip3.Items, new EventHandler(this.RightMenuDelete));
					AddContextMenu("插入灯具", contextMenuStrip3.Items, new EventHandler(this.RightMenuInsert));
					AddContextMenu("取消选择", contextMenuStrip3.Items, new EventHandler(this.RightMenuClearSelect));

					this.contextMenuStrip3.Show(MainPic, m_MouseCurrent);
				}

				else if (this.m_MoveState == MoveState.Idle)
				{
					//选择操作，ctrl+单击切换当前灯点的选中状态
					if (m_ClickState == ClickState.CtrlTube)
					{
						// A Ctrl+click toggles one tube: CtrlTube passes 1 and CtrlSelect passes 0
						// to SelectTubeCurrent.
						g_SystemTubeData.SelectTubeCurrent(1);

					}
					else if (m_ClickState == ClickState.CtrlSelect)
					{
						g_SystemTubeData.SelectTubeCurrent(0);

					}

				}
				else if (this.m_MoveState == MoveState.MarqueeSelect)//左键选择的方式
				{
					// Marquee selections take no snapshot, so undo does not step through selection
					// changes.
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);
				}
				else if (this.m_MoveState == MoveState.CtrlMarqueeSelect)////ctr_左键选择的方式
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);
				}


				else if (this.m_MoveState == MoveState.DragTube)
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();

				}
				else if (this.m_MoveState == MoveState.Insert)
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();
					
				}
				else if (this.m_MoveState == MoveState.FastPlace)
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);

					BackupSave();

				}
				else if (this.m_MoveState == MoveState.DragSelect)
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);
				}
				else if (this.m_MoveState == MoveState.CpyAdd)
				{
					MoveModeEnd(m_MouseCurrent.X, m_MouseCurrent.Y);
					
					BackupSave();
				}
				//清除移动状态
				MoveModeClear();


			}


		}


		//选择操作模式下鼠标双击选择操作
		void MainPic_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Masks the mouse-up that follows, so the double click is not also handled as a click
			// or as the end of a drag.
			this.m_MaskNextUp = 1;

			this.m_MouseCurrent.X = e.X;

			this.m_MouseCurrent.Y = e.Y;

			if(g_SystemTubeData.m_WorkMode == 0 && e.Button == MouseButtons.Left)
			{
				
				// A double click on a tube, selected or not, replaces the selection through
				// SelectPortCurrent(1). The Ctrl variants below skip SelectClear, so the existing
				// selection is kept and added to.
				if (this.m_ClickState == ClickState.Tube)//鼠标双击选择清除之前选择，本次控制器全选
				{					
						g_SystemTubeData.SelectClear();//之前的单选择或者多涩泽去除
						g_SystemTubeData.SelectPortCurrent(1);//当前控制器灯点全选择		
				}
				else if (this.m_ClickState == ClickState.Select)//鼠标双击选择清除之前选择，本次控制器全选
				{	
					g_SystemTubeData.SelectClear();
					g_SystemTubeData.SelectPortCurrent(1);					
				}
				//ctr加左键双击则直接选择
				else if (this.m_ClickState == ClickState.CtrlTube)//ctr+双击选择
				{
			
					g_SystemTubeData.SelectPortCurrent(1);//当前控制器灯点全选择

				}
				else if (this.m_ClickState == ClickState.CtrlSelect)//ctr+双击选择
				{
					g_SystemTubeData.SelectPortCurrent(1);//当前控制器灯点全选择



				}

			}
		


		}
		//滚轮操作实现界面缩放，主界面窗体，左上角窗体不测
		void MainPic_MouseWheel(object sender, MouseEventArgs e)
		{
			this.m_MouseCurrent.X = e.X;

			this.m_MouseCurrent.Y = e.Y;

			int curScalestep = 0;

			// Any positive delta zooms in one step, and zero or negative zooms out one step,
			// around the cursor; for example, step 2 becomes 3 or 1.
			if (e.Delta > 0)
			{

				curScalestep = g_SystemTubeData.m_ScaleStep + 1;

			}
			else
			{
				curScalestep = g_SystemTubeData.m_ScaleStep - 1;



			}
			//缩小和放大操作实现
			g_SystemTubeData.SetScaleStep(curScalestep, this.m_MouseCurrent.X, this.m_MouseCurrent.Y);

			RefreshDisplay(1);



		}
		#endregion
		#region leftpic
		void LeftPic_MouseDown(object sender, MouseEventArgs e)
		{

			LeftPic.Focus();
			if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
			{

				// Passes the press point on the overview image to MouseOn. Moving with the button
				// held keeps calling it, each time followed by a full RefreshDisplay(0).
				g_SystemTubeData.MouseOn(e.Location);

				this.m_leftPicMoveState = 1;//按下动作标志记录
				this.RefreshDisplay(0);
			}


		}

		void LeftPic_MouseMove(object sender, MouseEventArgs e)
		{
			LeftPic.Focus();
			//做拖动操作
			if (this.m_leftPicMoveState == 1)
			{

				g_SystemTubeData.MouseOn(e.Location);
				this.RefreshDisplay(0);
			}


		}

		void LeftPic_MouseUp(object sender, MouseEventArgs e)
		{
			this.m_leftPicMoveState = 0;//抬起动作标志记录
		}

		#endregion

		#region 左上方提示图像
		void TopMovePic_MouseDown(object sender, MouseEventArgs e)
		{

		}

		void TopMovePic_MouseMove(object sender, MouseEventArgs e)
		{

		}

		void TopMovePic_MouseUp(object sender, MouseEventArgs e)
		{

		}
		#endregion

		#region 右键菜单

		//右键菜单选择端口操作
		void RightMenuChangePort(object sender, EventArgs e)
		{

			List<CTubeData> templist = new List<CTubeData>();

			// FindTube collects the tubes at the stored right-click point; when several match, the
			// last one decides the port.
			g_SystemTubeData.FindTube(m_MouseCurrent.X, m_MouseCurrent.Y, templist);


			if (templist.Count() > 0)
			{

				g_SystemTubeData.SetCurrentPort(templist.Last().control, templist.Last().port);

			}
			else
			{

				// With no tube there, -1 is passed, the same value used when no tree port is
				// selected.
				g_SystemTubeData.SetCurrentPort(-1, 0);
			}



			RefreshDisplay(1);

			// A port change also takes a snapshot.
			BackupSave();


		}

		//右键菜单删除操作
		void RightMenuDelete(object sender, EventArgs e)
		{
			List<CTubeData> templist = new List<CTubeData>();

			g_SystemTubeData.FindTube(m_MouseCurrent.X, m_MouseCurrent.Y, templist);

			if (templist.Count() > 0)
			{

				g_SystemTubeData.DeleteTubeAt(templist.Last().index, templist.Last().control, templist.Last().port);

			}

			RefreshDisplay(1);

			BackupSave();

		}

		//右键菜单移除操作，布线但不移除灯具
		void RightMenuRemove(object sender, EventArgs e)
		{

			List<CTubeData> templist = new List<CTubeData>();

			g_SystemTubeData.FindTube(m_MouseCurrent.X, m_MouseCurrent.Y, templist);


			if (templist.Count() > 0)
			{

				g_SystemTubeData.RemoveTubeAt(templist.Last().index, templist.Last().control, templist.Last().port);

			}

			RefreshDisplay(1);

			BackupSave();

		}

		//右键菜单插入灯具操作
		void RightMenuInsert(object sender, EventArgs e)
		{

			// Stores the right-click point as the reference and enters Insert; the next left
			// release ends it through MoveModeEnd and takes a snapshot.
			g_SystemTubeData.SetRefPoint(m_MouseCurrent.X, m_MouseCurrent.Y);

			MoveModeSet(MoveState.Insert);



			RefreshDisplay(1);

			
		}

		//右键选择菜单-手动布线
		void RightMenuStartWire(object sender, EventArgs e)
		{
			List<CTubeData> templist = new List<CTubeData>();

			g_SystemTubeData.FindTube(m_MouseCurrent.X, m_MouseCurrent.Y, templist);
			if (templist.Count() > 0)
			{

				g_SystemTubeData.SetCurrentPort(templist.Last().control, templist.Last().port);

			}
			else
			{

				g_SystemTubeData.SetCurrentPort(-1, 0);
			}
			// Switches to wiring, mode 1, on the port found above, or with -1 when no tube was
			// under the point.
			g_SystemTubeData.SetWorkMode(1);

			RefreshDisplay(1);

		}

		//右键菜单-取消选择
		void RightMenuClearSelect(object sender, EventArgs e)
		{

			g_SystemTubeData.SelectClear();
			RefreshDisplay(1);

		}

		//控制箱添加子项菜单(控制器的增加，并不是灯具控制箱的增加)
		private void InitControlContentMenuItem()
		{
			// Root-node menu, contextMenuStrip2, which ControlTree_MouseUp shows for level 0.
			AddContextMenu("增加控制器", contextMenuStrip2.Items, new EventHandler(this.ControlListAddControl));
			AddContextMenu("设置控制器个数", contextMenuStrip2.Items, new EventHandler(this.SetControlListNum));
			contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator16});
			AddContextMenu("清除端口布线", contextMenuStrip2.Items, new EventHandler(this.ClearControlData));
			AddContextMenu("删除", contextMenuStrip2.Items, new EventHandler(this.DeleteControlList));

		}

		//控制箱添加子项菜单
		private void InitContentMenuItem()
		{

			// Port menu, contextMenuStrip1, shown for level 2 and for blank tree space. Entries
			// with a null callback become parents for the DropDownItems added under them.
			System.Windows.Forms.ToolStripMenuItem automenu;

			automenu = AddContextMenu("布线", contextMenuStrip1.Items, null);

			AddContextMenu("手动布线", automenu.DropDownItems, new EventHandler(this.contextMenu_HandWiring));


			AddContextMenu("自动布线", automenu.DropDownItems, new EventHandler(this.contextMenu_AutoWiring));


			automenu = AddContextMenu("设置颜色", contextMenuStrip1.Items, null);

			AddContextMenu("灯点颜色", automenu.DropDownItems, new EventHandler(this.contextMenu_LampColor));

			AddContextMenu("连线颜色", automenu.DropDownItems, new EventHandler(this.contextMenu_LampLink));

			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator2});

			automenu = AddContextMenu("复制", contextMenuStrip1.Items, new EventHandler(this.CopyControlPort));

			automenu = AddContextMenu("覆盖粘贴", contextMenuStrip1.Items, new EventHandler(this.ReplaceStickport));


			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator13});

			automenu = AddContextMenu("清除端口布线", contextMenuStrip1.Items, new EventHandler(this.ClearPortData));
			automenu = AddContextMenu("删除", contextMenuStrip1.Items, new EventHandler(this.DeleteControl));

		}

		//添加右键菜单子类项
		private void InitRightContentMenuItem()
		{

			// First canvas menu; MainPic_MouseUp disposes it and builds a new one on each right
			// release in work mode 0 or 1.
			AddContextMenu("删除", contextMenuStrip3.Items, new EventHandler(this.RightMenuDelete));

			AddContextMenu("插入", contextMenuStrip3.Items, new EventHandler(this.RightMenuInsert));

			AddContextMenu("手动布线", contextMenuStrip3.Items, new EventHandler(this.RightMenuStartWire));

			AddContextMenu("取消选择", contextMenuStrip3.Items, new EventHandler(this.RightMenuClearSelect));

		}
		//添加控制器树下级子类菜单
		private void InitControlChildMenuItem()
		{

			// Controller menu, contextMenuStrip4, shown for level 1. ClearControlData and
			// DeleteControl are shared with other menus and branch on m_SelectLevel.
			System.Windows.Forms.ToolStripMenuItem automenu;

			automenu = AddContextMenu("插入", contextMenuStrip4.Items, new EventHandler(this.InsertControl));


			automenu = AddContextMenu("设置颜色", contextMenuStrip4.Items, null);

			AddContextMenu("灯点颜色", automenu.DropDownItems, new EventHandler(this.SetControlPointColor));

			AddContextMenu("连线颜色", automenu.DropDownItems, new EventHandler(this.SetControlWireColor));

			this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator9});

			automenu = AddContextMenu("复制", contextMenuStrip4.Items, new EventHandler(this.CopyControl));

			automenu = AddContextMenu("覆盖粘帖", contextMenuStrip4.Items, new EventHandler(this.ReplaceStick));

			this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator10});

			automenu = AddContextMenu("清除端口布线", contextMenuStrip4.Items, new EventHandler(this.ClearControlData));
			automenu = AddContextMenu("删除", contextMenuStrip4.Items, new EventHandler(this.DeleteControl));






		}

		#endregion

		#region 菜单操作代码设置 增加子项和删除子项
		/// <summary>
		/// A text of "-" adds a separator and returns null, and null or empty text adds nothing and
		/// returns null. Any other text adds an item, wires the callback when given, and returns
		/// the item so submenus can be added under it.
		/// </summary>
		private ToolStripMenuItem AddContextMenu(string text, ToolStripItemCollection cms, EventHandler callback)
		{
			if (text == "-")
			{
				ToolStripSeparator mn = new ToolStripSeparator();
				cms.Add(mn);
				return null;
			}

			if (!string.IsNullOrEmpty(text))
			{
				ToolStripMenuItem mn = new ToolStripMenuItem(text);
				if (callback != null)
				{
					mn.Click += callback;
				}
				cms.Add(mn);
				return mn;
			}

			return null;
		}


		private ToolStripMenuItem DelContextMenu(string text, ToolStripItemCollection cms, EventHandler callback)
		{
			if (text == "-")
			{
				ToolStripSeparator mn = new ToolStripSeparator();
				cms.Add(mn);
				return null;
			}

			if (!string.IsNullOrEmpty(text))
			{
				ToolStripMenuItem mn = new ToolStripMenuItem(text);
				if (callback != null)
				{
					mn.Click += callback;
				}
				cms.Add(mn);
				return mn;
			}
			return null;

		}
		#endregion

		#region  鼠标操作辅助函数
		private int MoveModeClear() //以所有键抬起状态
		{
			// Resets the move state both here and in the data.
			this.m_MoveState = MoveState.Idle;

			g_SystemTubeData.MoveStateClear();
				

			return 0;
		}

		private int MoveModeSet(MoveState mode) //以所有键抬起状态
		{
			// The data decides whether the state is allowed; on a nonzero return, m_MoveState
			// keeps its old value and the code is passed back.
			int ret= g_SystemTubeData.MoveStateSet(mode);
			if (ret == 0)
			{

				this.m_MoveState = mode;//--这种操作会产生序列

			}

			return ret;


		}

		private int MoveModeEnd(int x,int y) //以所有键抬起状态
		{

			//先设置为idle 防止刷新依然显示上次界面的缓存问题
			 this.m_MoveState=MoveState.Idle;

			g_SystemTubeData.MoveStateEnd(x,y);
			return 0;
		}

		private int MoveModeCancel() //以所有键抬起状态
		{
			this.m_MoveState = MoveState.Idle;//连续操作，设置为空闲状态保证主界面的显示
			this.m_MaskNextUp = 1;//防止连续操作，则这一次抬起清除，下一次用于判断抬起操作的作用主要是
			g_SystemTubeData.MoveStateCancel();

			return 0;
		}
		

		#endregion
		#region 树和界面辅助刷新函数
		/// <summary>
		/// 更新控制器树状结构
		/// </summary>	
		public void CreateTree()
		{
			//清除界面
			ControlTree.Nodes.Clear();

			// Rebuilds the whole tree: one root, one node per controller and eight ports each.
			// RefreshDisplay indexes into these nodes by controller and port, so the tree must be
			// rebuilt whenever the data object is replaced.
			TreeNode node = new TreeNode();

			node.Text = "控制器列表";

			ControlTree.Nodes.Add(node);

			CreateControlNode(node);

		}

		//控制器结点放入树状结构控件中
		public void CreateControlNode(TreeNode node)
		{

			for (int i = 0; i < g_SystemTubeData.GetControlNum(); i++)
			{

				TreeNode newNode = new TreeNode();

				newNode.Text = (i + 1).ToString() + "号控制器";

				node.Nodes.Add(newNode);

				this.CreatePortNode(newNode, i);

			}

		}

		//端口结点操作及结点放入函数
		public void CreatePortNode(TreeNode node, int control)
		{
			// These labels are placeholders; RefreshDisplay overwrites them with the actual
			// counts.
			for (int i = 0; i < 8; i++)
			{

				TreeNode newNode = new TreeNode();

				newNode.Text = "控制器" + (control + 1).ToString() + "  端口" + (i + 1).ToString() + "  灯具数" + "0";

				node.Nodes.Add(newNode);

			}
		}
		//窗口大小信息  缩放相关辅助函数
		public void ReSizePanel()
		{
			// Lays out the window by hand from its current size, taking 60 off the height first.
			// For example, a 1080 by 606 form gives a status bar from y 524 to 546 (with its
			// height of 22), a 240 by 180 left panel at y 51, and the tree from y 231.
			int w = this.Width;

			int h = this.Height - 60;


			this.menuStrip1.SetBounds(0, 0, w, 25);

			this.maintoolStrip.SetBounds(0, 26, w, 25);

		

			this.leftPanel.SetBounds(0, (this.menuStrip1.Height + this.maintoolStrip.Height + 1), 240, 180);

			this.statusBar.SetBounds(0, h - this.statusBar.Height, w, this.statusBar.Height);

			this.ControlTree.SetBounds(0, (this.menuStrip1.Height + this.maintoolStrip.Height + this.leftPanel.Height + 1), 240, this.statusBar.Top - this.menuStrip1.Height - this.maintoolStrip.Height - this.leftPanel.Height);

			this.MainPanel.SetBounds(this.leftPanel.Width + 1, menuStrip1.Height + this.maintoolStrip.Height + 1, w- this.leftPanel.Width, this.statusBar.Top - this.menuStrip1.Height- this.maintoolStrip.Height);
		
			this.MainPic.SetBounds(0, 0, MainPanel.Width, MainPanel.Height);
			// The layout data is created in MainWnd_Load, so a resize before that skips this call.
			if (g_SystemTubeData != null)
				g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);
		}
		//更新控制器数据
		public void RefreshDisplay(int mode)
		{

			//主界面布局图
			g_SystemTubeData.DrawToMain(m_MouseCurrent.X, m_MouseCurrent.Y, mode);
			//显示到主界面
			this.MainPic.Image = g_SystemTubeData.GetImage();
			this.MainPic.Visible = true;

			//状态栏
			statusBar.Items[0].Text = g_SystemTubeData.GetStatuString();
			// GetTubePoint maps the mouse position to grid coordinates, which are shown 1-based: a
			// result of (0, 0) reads X 1, Y 1.
			Point tmppoit = g_SystemTubeData.GetTubePoint(m_MouseCurrent.X, m_MouseCurrent.Y);



			statusBar.Items[2].Text = " [ 像素点坐标 =X  " + (tmppoit.X+1) +",Y " + (tmppoit.Y+1) + " ]";


			if (openfilename == "")
				statusBar.Items[3].Text = "[ 当前文件:文件为空 ]" ;

			else
				statusBar.Items[3].Text= "[ 当前文件:" + openfilename + " ]";
			//树序号变更
			for (int i=0 ;i< g_SystemTubeData.GetControlNum();i++)
			{
				// Writes every port label of every controller, so the tree must already hold a
				// node with eight port children for each controller; callers that change the
				// controller count update the tree first.
				for (int j = 0; j < 8; j++)
				{

					int tubeNum = g_SystemTubeData.TubeMax(i, j);

					ControlTree.Nodes[0].Nodes[i].Nodes[j].Text
					= "(" + (i + 1).ToString() + ")" + "端口" + (j + 1).ToString() + "  灯具数" + tubeNum;

				}


			}



			this.RefreshDisplayChild();

		}

		public void RefreshDisplayChild()
		{

			// Redraws the overview into LeftPic at leftPanel's size.
			g_SystemTubeData.DrawToChild(leftPanel.Width, leftPanel.Height);
			//显示到左上角界面
			this.LeftPic.Image = g_SystemTubeData.GetChildImage();
			this.LeftPic.Location = new Point(0, 0);
			this.LeftPic.Visible = true;
		}

		#endregion

		#region 备份相关函数
		/// <summary>
		/// 备份操作集
		/// </summary>
		public int BackupClear()
		{

			// Also disables the undo and redo buttons; NewProject_Click follows this with
			// BackupSave to set the baseline.
			g_BackupData.Clear();

			m_BackupIndex = -1;

			this.撤消toolStripButton1.Enabled = false;
			this.重复toolStripButton2.Enabled = false;

			return 0;
		}

		public int BackupSave()
		{
			//回删操作
			g_BackupData.RemoveRange(m_BackupIndex + 1, g_BackupData.Count() - m_BackupIndex - 1);
			//超出最大则循环实现
			if (m_BackupIndex == this.m_BackupMax)
			{
				// Redo entries after m_BackupIndex were dropped just above. When the index already
				// sits at 200, the oldest snapshot goes: 201 entries drop to 200, the new one is
				// added, and the count stays at 201.
				g_BackupData.RemoveAt(0);
			}

			CSystemTubeData currentdata = g_SystemTubeData.Copy();

			g_BackupData.Add(currentdata);
			m_BackupIndex = g_BackupData.Count() - 1;

			// Redo is switched off because a new snapshot ends any redo path; undo needs at least
			// one older snapshot.
			if (m_BackupIndex > 0)
			{

				this.撤消toolStripButton1.Enabled = true;
				this.重复toolStripButton2.Enabled = false;

			}
				

			return 0;
		}

        public int BackupUndo()
        {
			// Index 0 is never left, so the first snapshot after BackupClear is the oldest
			// reachable state.
			if (m_BackupIndex > 0)
			{
				m_BackupIndex--;
				this.RestoreFrom(g_BackupData[m_BackupIndex]);

				this.重复toolStripButton2.Enabled = true;

				if (m_BackupIndex <= 0)
				{

					this.撤消toolStripButton1.Enabled = false;

				}
					


			}
			else
			{

				this.撤消toolStripButton1.Enabled = false;


			}
		

			return 0;
		}
		public int BackupRedo()

		{
			if (m_BackupIndex < g_BackupData.Count()-1)
			{
				m_BackupIndex++;
				this.RestoreFrom(g_BackupData[m_BackupIndex]);

				this.撤消toolStripButton1.Enabled = true;
				if (m_BackupIndex >= g_BackupData.Count() - 1)
				{

					this.重复toolStripButton2.Enabled = false;

				}
					

			}
			else
			{

				this.重复toolStripButton2.Enabled = false;


			}


			return 0;
		}
		private int RestoreFrom(CSystemTubeData snapshot)
		{           //恢复操作将原有的缩发 和偏移量，当做该数据的

			// Replaces the layout object with a copy of the snapshot but keeps the current zoom
			// step and offset, so undo does not move the view. CalcuSize runs after the zoom step
			// is put back and before the offset is set. The tree is rebuilt and the selection
			// reset, since the controller count may differ.
			int curscale = g_SystemTubeData.m_ScaleStep;

			Point curoffset = g_SystemTubeData.GetOffset();

			g_SystemTubeData = snapshot.Copy();

			g_SystemTubeData.m_ScaleStep = curscale;


			g_SystemTubeData.CalcuSize();

			g_SystemTubeData.SetOffset(curoffset.X, curoffset.Y);




			this.g_SystemTubeData.SetDisplaySize(MainPanel.Width, MainPanel.Height);

			this.CreateTree();

			this.m_SelectLevel = -1;
	
			this.m_SelectControl = 0;

			this.m_SelectPort = 0;

			UpdateNumCheckedStatus();

			return 0;


		}
		#endregion

		#region 自动布线函数
		private int AutoWiring(int mode)
		{

			// Mode 0, from the tree menu, takes the port from the tree selection; mode 1, from the
			// A key, keeps the data's current port.
			if (mode == 0)
			{
		
			if (this.m_SelectLevel == 2)
			{
				g_SystemTubeData.SetCurrentPort(this.m_SelectControl, this.m_SelectPort);
			}
			else
			{
				 g_SystemTubeData.SetCurrentPort(-1 , 0);

			}

			}
			
			
			this.m_AutoSortWnd.SetFillMode(g_SystemTubeData.GetFillMode());

			if (this.m_MoveState != MoveState.MarqueeAdd)//增加模式和其他两种不一样，拖拽之前就已经有了自动指针G
			{

				this.m_AutoSortWnd.SetSizeMode(0);
				this.m_AutoSortWnd.SetMaxSize(g_SystemTubeData.GetSystemTube());
			}
			else
			{
				// During a marquee add, the dialog gets size mode 1 and the current m_AutoGen
				// settings.
				this.m_AutoSortWnd.SetSizeMode(1);
				this.m_AutoSortWnd.SetMaxSize(g_SystemTubeData.GetSystemTube());

				this.m_AutoSortWnd.SetConfig(g_SystemTubeData.m_AutoGen);

			}
			this.m_AutoSortWnd.ShowDialog();
			if (this.m_AutoSortWnd.DialogResult == DialogResult.OK)
			{

				// On OK, the settings are written back into m_AutoGen and fast placement begins.
				// MainPic_MouseMove then only redraws, and the next release ends it through
				// MoveModeEnd.
				this.m_AutoSortWnd.GetConfig(g_SystemTubeData.m_AutoGen);

				MoveModeSet( MoveState.FastPlace);




			}
			RefreshDisplay(1);

			return 0;
		}
		#endregion



         #region 打开
		private void 打开OToolStripButton_Click(object sender, EventArgs e)
		{

			openToolStripMenuItem_Click(sender,e);
		}
		private void 保存SToolStripButton_Click(object sender, EventArgs e)
		{

			this.saveToolStripMenuItem_Click(sender, e);
		}

		#endregion 
		/// <summary>
		/// 鼠标的按键设置
		/// </summary>
		public int MouseDataReset()
		{
			// Clears the mouse positions, click state and mask and ends any move, so a new project
			// starts with no pending gesture.
			m_MouseLast = new Point(0, 0);

			m_MouseCurrent = new Point(0, 0);

			m_ClickState = ClickState.Idle;

			m_MaskNextUp = 0;

			MoveModeClear();


			return 0;
		}

		/// <summary>
		/// 鼠标上次的点击记录
		/// </summary>
		public int MousePointSave(Point mousePoint)
		{
			m_MouseLast.X = mousePoint.X;

			m_MouseLast.Y = mousePoint.Y;

			// Also sets the data's reference point to the press position.
			g_SystemTubeData.SetRefPoint(m_MouseLast.X, m_MouseLast.Y);
			return 0;

		}

		private void 复制CToolStripButton_Click(object sender, EventArgs e)
		{
			// Copies by tree level: 1 copies a controller, 2 a port; the root or no selection does
			// nothing.
			if (m_SelectLevel == -1)
			    return;
			if (m_SelectLevel == 1)
			{
				this.CopyControl(sender,e);
			}
			else if(m_SelectLevel == 2)
			{

				this.CopyControlPort(sender, e);
			}

		}

		private void 粘贴PToolStripButton_Click(object sender, EventArgs e)
		{
			if (m_CopyMode== -1)
				return;
			// The copy kind must match the target level; any other combination, such as level 0 or
			// -1, does nothing.
			if ((this.m_CopyMode == 0 && m_SelectLevel == 2)|| (this.m_CopyMode == 1 && m_SelectLevel == 1))
			{

				MessageBox.Show("请做到主控到主控的粘帖，端口到端口的粘帖");
				return;


			}
			else if(this.m_CopyMode == 0 && m_SelectLevel == 1)
			{

				ReplaceStick(sender,e);

			}
			else if(this.m_CopyMode == 1 && m_SelectLevel==2)
			{
				this.ReplaceStickport(sender,e);

			}


		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Application.Exit closes this form again; Mono has no guard against that re-entry.
			if (m_exiting)
				return;
			m_exiting = true;
			// The close goes through the Exit menu logic, which prompts to save and calls
			// Application.Exit.
			exitToolStripMenuItem_Click(null, null);

			
		}

		private void 撤消toolStripButton1_Click(object sender, EventArgs e)
		{
			BackupUndo();
			RefreshDisplay(0);
			ControlTree.ExpandAll();

		}

		private void 重复toolStripButton2_Click(object sender, EventArgs e)
		{
			BackupRedo();
			RefreshDisplay(0);
			ControlTree.ExpandAll();
		}

		private void 序号toolStripButton1_Click(object sender, EventArgs e)
		{

			// UpdateNumCheckedStatus sets the button colour and redraws.
			g_SystemTubeData.ChangeNumMode();

			UpdateNumCheckedStatus();
		}

		/// <summary>
		/// 更新当前工程设置脉冲相关序号显示和不显示
		/// </summary>
		private void UpdateNumCheckedStatus()
		{

			// Blue marks numbering on (mode 1) and white marks it off. The method ends with
			// RefreshDisplay(0), so callers get a redraw from it.
			if (g_SystemTubeData.GetNumMode() == 1)
			{

				this.序号toolStripButton1.BackColor = System.Drawing.Color.Blue;

			}
			else
			{

				this.序号toolStripButton1.BackColor = System.Drawing.Color.White;


			}
			RefreshDisplay(0);

		}

		private void 关于软件ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			vissonwnd vis = new vissonwnd();
			vis.ShowDialog();
		}
	}
}
