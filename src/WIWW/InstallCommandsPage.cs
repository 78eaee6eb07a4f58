/*
 * Keeps an ordered list of commands, one row each with a folder, a program and parameters, plus a
 * reboot flag, and hands both to the shared MSIParameters object. Rows are added and edited
 * through the AddCommand dialog, and reordered with the Up and Down buttons, the context menu or
 * drag and drop. One class serves both the install and the uninstall page; the constructor flag
 * picks the texts and which MSIParameters fields receive the reboot flag and the list. Leaving the
 * page in either direction stores the ListView control itself into MSIParams, so later readers see
 * its current rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;

namespace WIWW
{
    /// <summary>
    /// Wizard page holding an ordered list of commands to run during installation, or during
    /// uninstallation, with the columns folder, program and parameters, plus a reboot flag. The
    /// list order is the run order.
    /// </summary>
    public class InstallCommandsPage : InternalWizardPage
    {
        /// <summary>
        /// Shared settings object that this page writes its reboot flag and list into.
        /// </summary>
        private MSIParameters MSIParams;
        /// <summary>
        /// Fixed at construction; picks the uninstall fields of MSIParams over the install ones.
        /// </summary>
        private bool b_UnInstall;

        private ListView listViewInstall;
        private Label label1;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonAdd;
        private Button buttonRemove;
        private CheckBox checkBoxInstallReboot;
        private Button buttonModify;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ContextMenuStrip contextMenuStripInstall;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem modifyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private PictureBox pictureBox1;
        private IContainer components;

        //-----------

        public InstallCommandsPage(
            MSIParameters myParams, bool unInstall = false)
        {
            MSIParams = myParams;
            b_UnInstall = unInstall;

            InitializeComponent();

            // Runs after InitializeComponent because that method sets the install texts; setting
            // these earlier would get them overwritten.
            if (unInstall)
            {
                this.Banner.Subtitle = "Add custom commands to execute during uninstallation";
                this.Banner.Title = "Uninstall Commands";
                this.label1.Text = "Add the commands to be executed during the uninstallation of the Windows Installer file. The commands will allways be executed synchroniously.";
                this.checkBoxInstallReboot.Text = "R&eboot the system at the end of uninstallation.";
            }
        }

        //----------

        protected override void Dispose(
            bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listViewInstall = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripInstall = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.checkBoxInstallReboot = new System.Windows.Forms.CheckBox();
            this.buttonModify = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStripInstall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(495, 64);
            this.Banner.Subtitle = "Add custom commands to execute during installation";
            this.Banner.Title = "Install Commands";
            // 
            // listViewInstall
            // 
            this.listViewInstall.AllowDrop = true;
            this.listViewInstall.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewInstall.ContextMenuStrip = this.contextMenuStripInstall;
            this.listViewInstall.FullRowSelect = true;
            this.listViewInstall.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewInstall.HideSelection = false;
            this.listViewInstall.Location = new System.Drawing.Point(30, 120);
            this.listViewInstall.MultiSelect = false;
            this.listViewInstall.Name = "listViewInstall";
            this.listViewInstall.Size = new System.Drawing.Size(360, 141);
            this.listViewInstall.TabIndex = 10;
            this.listViewInstall.UseCompatibleStateImageBehavior = false;
            this.listViewInstall.View = System.Windows.Forms.View.Details;
            this.listViewInstall.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewInstall_DragEnter);
            this.listViewInstall.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewInstall_DragDrop);
            this.listViewInstall.DoubleClick += new System.EventHandler(this.addEditToolStripMenuItem_Click);
            this.listViewInstall.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewInstall_ItemDrag);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Folder";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Program";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Parameters";
            this.columnHeader3.Width = 110;
            // 
            // contextMenuStripInstall
            // 
            this.contextMenuStripInstall.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.toolStripSeparator1,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem});
            this.contextMenuStripInstall.Name = "contextMenuStripInstall";
            this.contextMenuStripInstall.ShowImageMargin = false;
            this.contextMenuStripInstall.Size = new System.Drawing.Size(100, 120);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.addToolStripMenuItem.Text = "&Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.removeToolStripMenuItem.Text = "&Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.modifyToolStripMenuItem.Text = "&Modify";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.addEditToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(96, 6);
            // 
            // upToolStripMenuItem
            // 
            this.upToolStripMenuItem.Name = "upToolStripMenuItem";
            this.upToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.upToolStripMenuItem.Text = "&Up";
            this.upToolStripMenuItem.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // downToolStripMenuItem
            // 
            this.downToolStripMenuItem.Name = "downToolStripMenuItem";
            this.downToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.downToolStripMenuItem.Text = "&Down";
            this.downToolStripMenuItem.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(403, 28);
            this.label1.TabIndex = 2;
            this.label1.Text = "Add the commands to be executed during the installation of the Windows Installer file. The commands will allways be executed synchroniously.";
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(396, 163);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(75, 23);
            this.buttonUp.TabIndex = 50;
            this.buttonUp.Text = "&Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(396, 192);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(75, 23);
            this.buttonDown.TabIndex = 60;
            this.buttonDown.Text = "&Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(30, 271);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 20;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(111, 271);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 30;
            this.buttonRemove.Text = "&Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // checkBoxInstallReboot
            // 
            this.checkBoxInstallReboot.AutoSize = true;
            this.checkBoxInstallReboot.Location = new System.Drawing.Point(30, 300);
            this.checkBoxInstallReboot.Name = "checkBoxInstallReboot";
            this.checkBoxInstallReboot.Size = new System.Drawing.Size(232, 17);
            this.checkBoxInstallReboot.TabIndex = 70;
            this.checkBoxInstallReboot.Text = "R&eboot the system at the end of installation.";
            this.checkBoxInstallReboot.UseVisualStyleBackColor = true;
            this.checkBoxInstallReboot.CheckedChanged += new System.EventHandler(this.checkBoxInstallReboot_CheckedChanged);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(192, 271);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(75, 23);
            this.buttonModify.TabIndex = 40;
            this.buttonModify.Text = "&Modify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.addEditToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WIWW.Properties.Resources.compl;
            this.pictureBox1.Location = new System.Drawing.Point(439, 80);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // InstallCommandsPage
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.checkBoxInstallReboot);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.listViewInstall);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Name = "InstallCommandsPage";
            this.Size = new System.Drawing.Size(495, 320);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.InstallCommandsPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.InstallCommandsPage_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.InstallCommandsPage_WizardBack);
            this.Controls.SetChildIndex(this.buttonUp, 0);
            this.Controls.SetChildIndex(this.buttonDown, 0);
            this.Controls.SetChildIndex(this.buttonAdd, 0);
            this.Controls.SetChildIndex(this.listViewInstall, 0);
            this.Controls.SetChildIndex(this.buttonModify, 0);
            this.Controls.SetChildIndex(this.checkBoxInstallReboot, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.buttonRemove, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.contextMenuStripInstall.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //-----------

        private void InstallCommandsPage_SetActive(
            object sender, CancelEventArgs e)
        {
            // Back and Next are always enabled, because an empty command list is allowed.
            this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
        }

        //-----------

        private void checkBoxInstallReboot_CheckedChanged(
            object sender, EventArgs e)
        {
            // Uninstall mode writes b_UnInstallReboot, install mode writes b_InstallReboot; each
            // call updates only one of them.
            if (this.b_UnInstall)
            {
                this.MSIParams.b_UnInstallReboot = this.checkBoxInstallReboot.Checked;
            }
            else if (this.checkBoxInstallReboot.Checked == true)
            {
                this.MSIParams.b_InstallReboot = true;
            }
            else
            {
                this.MSIParams.b_InstallReboot = false;
            }
        }

        //-----------

        private void buttonAdd_Click(
            object sender, EventArgs e)
        {
            string s_Property;

            // The property combo is filled with the key list of sl_WindowsInstallerProperties, so
            // the folder is picked by property name.
            AddCommand AddForm = new AddCommand(this.MSIParams);

            AddForm.comboBoxProperties.DataSource = AddForm.MSIParams.sl_WindowsInstallerProperties.GetKeyList();

            if (AddForm.ShowDialog(this) == DialogResult.OK)
            {
                // The SourceDir checkbox overrides the combo and stores the literal "[SourceDir]".
                // The modify handler compares against the same literal to tick the box again, so
                // the two strings must stay identical.
                if (AddForm.checkBoxSourceDir.Checked)
                {
                    s_Property = "[SourceDir]";
                }
                else
                {
                    s_Property =
                        AddForm.comboBoxProperties.SelectedValue.ToString();
                }
                // Items.Add returns the new row; its sub-items are added in column order, so
                // Program is sub-item 1 and Parameters is sub-item 2, the indices the modify
                // handler reads.
                this.listViewInstall.Items.Add(s_Property).
                    SubItems.AddRange(new string[] {
                    AddForm.textBoxProgram.Text,
                    AddForm.textBoxParams.Text});

                // The search starts at the last index, where the new row was appended, so that row
                // is found even when an earlier row has the same folder text.
                ListViewItem lvi = listViewInstall.FindItemWithText(s_Property, true, this.listViewInstall.Items.Count - 1);
                if (lvi != null)
                {
                    lvi.Selected = true;
                }

            }
            // The dialog's control values are read before this point; a form shown with ShowDialog
            // is not disposed when it closes, so it is disposed here.
            AddForm.Dispose();
        }

        //-----------

        private void addEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string s_Property;

            // Double-click, the Modify button and the Modify menu item all land here, and they do
            // nothing when no row is selected.
            if (this.listViewInstall.SelectedIndices.Count == 0)
            {
                return;
            }

            AddCommand AddForm = new AddCommand(this.MSIParams);

            AddForm.comboBoxProperties.DataSource = AddForm.MSIParams.sl_WindowsInstallerProperties.GetKeyList();

            // Fills the dialog from the selected row: "[SourceDir]" ticks the checkbox, and any
            // other folder text goes into the combo.
            if (this.listViewInstall.SelectedItems[0].Text == "[SourceDir]")
            {
                AddForm.checkBoxSourceDir.Checked = true;
            }
            else
            {
                AddForm.comboBoxProperties.Text =
                    this.listViewInstall.SelectedItems[0].Text;
            }
            AddForm.textBoxProgram.Text =
                this.listViewInstall.SelectedItems[0].SubItems[1].Text;
            AddForm.textBoxParams.Text =
                this.listViewInstall.SelectedItems[0].SubItems[2].Text;

            if (AddForm.ShowDialog(this) == DialogResult.OK)
            {
                if (AddForm.checkBoxSourceDir.Checked)
                {
                    s_Property = "[SourceDir]";
                }
                else
                {
                    s_Property =
                        AddForm.comboBoxProperties.SelectedValue.ToString();
                }
                // The row is changed in place, so its position in the run order stays the same.
                this.listViewInstall.SelectedItems[0].Text = s_Property;
                this.listViewInstall.SelectedItems[0].SubItems[1].Text = AddForm.textBoxProgram.Text;
                this.listViewInstall.SelectedItems[0].SubItems[2].Text = AddForm.textBoxParams.Text;


                // The search starts at the edited row, so it finds that row even when an earlier
                // row has the same folder text.
                ListViewItem lvi = listViewInstall.FindItemWithText(s_Property, true, this.listViewInstall.SelectedIndices[0]);
                if (lvi != null)
                {
                    lvi.Selected = true;
                }
            }
            AddForm.Dispose();
        }

        //-----------

        private void buttonRemove_Click(
         object sender, EventArgs e)
        {
            // SelectedItems is read again on each pass because every removal changes that
            // collection.
            while (this.listViewInstall.SelectedItems.Count > 0)
            {
                this.listViewInstall.Items.Remove(listViewInstall.SelectedItems[0]);
            }
        }

        //-----------

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Moves a row by inserting a clone one place higher and removing the original.
            // Example: for the row at index 3, the clone goes in at 2, the original shifts to 4
            // and is removed, and the clone stays at 2, which is n_New. The top row is left where
            // it is. The moved row is selected and focused again so that repeated clicks keep
            // moving it.
            foreach (ListViewItem item in this.listViewInstall.SelectedItems)
            {
                if (item.Index != 0)
                {
                    int n_New = item.Index - 1;
                    this.listViewInstall.Items.Insert(item.Index - 1, (ListViewItem)item.Clone());
                    item.Remove();

                    this.listViewInstall.Items[n_New].Focused = true;
                    this.listViewInstall.Items[n_New].Selected = true;
                }
            }
        }

        //-----------

        private void buttonDown_Click(object sender, EventArgs e)
        {
            // The clone is inserted at Index + 2 so that it lands after the next row. Example: for
            // the row at index 3, the clone goes in at 5, the original at 3 is removed, and the
            // clone shifts to 4, which is n_New. The last row is not moved.
            foreach (ListViewItem item in this.listViewInstall.SelectedItems)
            {
                if (item.Index != this.listViewInstall.Items.Count - 1)
                {
                    int n_New = item.Index + 1;
                    this.listViewInstall.Items.Insert(item.Index + 2, (ListViewItem)item.Clone());
                    item.Remove();

                    this.listViewInstall.Items[n_New].Focused = true;
                    this.listViewInstall.Items[n_New].Selected = true;
                }
            }
        }

        //-----------

        private void listViewInstall_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged ListViewItem itself is the drag data, and the DragDrop handler reads it
            // back by its type name.
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        //-----------

        private void listViewInstall_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag is accepted as a move; the DragDrop handler checks what the data actually
            // is.
            e.Effect = DragDropEffects.Move;
        }

        //-----------

        private void listViewInstall_DragDrop(object sender, DragEventArgs e)
        {
            System.Windows.Forms.ListViewItem itm;

            ListView lv = (System.Windows.Forms.ListView)sender;
            // e.X and e.Y are screen coordinates, so they are converted to list coordinates before
            // GetItemAt.
            System.Drawing.Point pt = lv.PointToClient(new Point(e.X, e.Y));

            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem", false))
            {
                itm = (ListViewItem)e.Data.GetData("System.Windows.Forms.ListViewItem");
                // The clone goes in at the target row's index and the original is then removed.
                // Example: row 1 dropped on row 4 ends at 3, just above the target, while row 4
                // dropped on row 1 ends at 1. A drop on empty space changes nothing.
                ListViewItem itmover = lv.GetItemAt(pt.X, pt.Y);
                if (itmover != null)
                {
                    lv.Items.Insert(itmover.Index, (ListViewItem)itm.Clone());
                    itm.Remove();
                }
            }
        }

        //-----------

        private void InstallCommandsPage_WizardNext(
            object sender, WizardPageEventArgs e)
        {
            // Stores a reference to the control itself rather than its rows.
            if (this.b_UnInstall)
            {
                this.MSIParams.lv_UnInstall = this.listViewInstall;
            }
            else
            {
                this.MSIParams.lv_Install = this.listViewInstall;
            }
        }

        //-----------

        private void InstallCommandsPage_WizardBack(
            object sender, WizardPageEventArgs e)
        {
            // Going Back saves the list and flags the same way, so edits survive returning to this
            // page.
            InstallCommandsPage_WizardNext(sender, e);
        }
    }
}
