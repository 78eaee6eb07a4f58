/*
 * Runs a modal dialog for one command whose public controls the caller fills before showing it and
 * reads after it closes. Picking an item in the folder list looks that item up in the shared
 * MSIParameters and shows its description and local folder in two labels below. Ticking the
 * [SourceDir] box disables the list. OK and Cancel close the dialog only through their
 * DialogResult values, with no checks on the entered text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WIWW
{
    /// <summary>
    /// Dialog that edits one command: the folder property it runs from (or [SourceDir]), the
    /// program and its parameters. The caller fills comboBoxProperties and reads the fields back
    /// after OK.
    /// </summary>
    public class AddCommand : Form
    {
        /// <summary>
        /// Supplies the description and folder shown for whatever item is selected in
        /// comboBoxProperties.
        /// </summary>
        public MSIParameters MSIParams;

        public ComboBox comboBoxProperties;
        public CheckBox checkBoxSourceDir;
        public TextBox textBoxProgram;
        public TextBox textBoxParams;
        private Label labelFolderProperty;
        private Label labelDescription;
        private Label labelFolder;
        private Label labelProgram;
        private Label labelParams;
        private Button buttonOK;
        private Button buttonCancel;
        private IContainer components = null;

        //----------

        public AddCommand(
            MSIParameters myParams)
        {
            // Stored before InitializeComponent wires the handlers that read it.
            this.MSIParams = myParams;

            InitializeComponent();
        }

        //----------

        protected override void Dispose(
            bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------

        private void InitializeComponent()
        {
            this.labelFolderProperty = new Label();
            this.comboBoxProperties = new ComboBox();
            this.checkBoxSourceDir = new CheckBox();
            this.labelDescription = new Label();
            this.labelFolder = new Label();
            this.labelProgram = new Label();
            this.textBoxProgram = new TextBox();
            this.labelParams = new Label();
            this.textBoxParams = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // labelFolderProperty
            //
            this.labelFolderProperty.AutoSize = true;
            this.labelFolderProperty.Location = new Point(12, 15);
            this.labelFolderProperty.Name = "labelFolderProperty";
            this.labelFolderProperty.Size = new Size(39, 13);
            this.labelFolderProperty.TabIndex = 0;
            this.labelFolderProperty.Text = "&Folder:";
            //
            // comboBoxProperties
            //
            this.comboBoxProperties.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProperties.Location = new Point(90, 12);
            this.comboBoxProperties.Name = "comboBoxProperties";
            this.comboBoxProperties.Size = new Size(300, 21);
            this.comboBoxProperties.TabIndex = 10;
            this.comboBoxProperties.SelectedIndexChanged += new EventHandler(this.comboBoxProperties_SelectedIndexChanged);
            //
            // checkBoxSourceDir
            //
            this.checkBoxSourceDir.AutoSize = true;
            this.checkBoxSourceDir.Location = new Point(90, 39);
            this.checkBoxSourceDir.Name = "checkBoxSourceDir";
            this.checkBoxSourceDir.Size = new Size(250, 17);
            this.checkBoxSourceDir.TabIndex = 20;
            this.checkBoxSourceDir.Text = "Run from the folder of the &package ([SourceDir])";
            this.checkBoxSourceDir.UseVisualStyleBackColor = true;
            this.checkBoxSourceDir.CheckedChanged += new EventHandler(this.checkBoxSourceDir_CheckedChanged);
            //
            // labelDescription
            //
            this.labelDescription.Location = new Point(90, 62);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(300, 28);
            this.labelDescription.TabIndex = 1;
            //
            // labelFolder
            //
            this.labelFolder.Location = new Point(90, 92);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new Size(300, 28);
            this.labelFolder.TabIndex = 2;
            //
            // labelProgram
            //
            this.labelProgram.AutoSize = true;
            this.labelProgram.Location = new Point(12, 129);
            this.labelProgram.Name = "labelProgram";
            this.labelProgram.Size = new Size(49, 13);
            this.labelProgram.TabIndex = 3;
            this.labelProgram.Text = "P&rogram:";
            //
            // textBoxProgram
            //
            this.textBoxProgram.Location = new Point(90, 126);
            this.textBoxProgram.Name = "textBoxProgram";
            this.textBoxProgram.Size = new Size(300, 20);
            this.textBoxProgram.TabIndex = 30;
            //
            // labelParams
            //
            this.labelParams.AutoSize = true;
            this.labelParams.Location = new Point(12, 155);
            this.labelParams.Name = "labelParams";
            this.labelParams.Size = new Size(63, 13);
            this.labelParams.TabIndex = 4;
            this.labelParams.Text = "P&arameters:";
            //
            // textBoxParams
            //
            this.textBoxParams.Location = new Point(90, 152);
            this.textBoxParams.Name = "textBoxParams";
            this.textBoxParams.Size = new Size(300, 20);
            this.textBoxParams.TabIndex = 40;
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(234, 188);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 50;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(315, 188);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 60;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // AddCommand
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(404, 223);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxParams);
            this.Controls.Add(this.labelParams);
            this.Controls.Add(this.textBoxProgram);
            this.Controls.Add(this.labelProgram);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.checkBoxSourceDir);
            this.Controls.Add(this.comboBoxProperties);
            this.Controls.Add(this.labelFolderProperty);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCommand";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Command";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //----------

        private void comboBoxProperties_SelectedIndexChanged(
            object sender, EventArgs e)
        {
            // The description and the folder on this computer of the property chosen.
            if (this.comboBoxProperties.SelectedItem == null)
            {
                // Clearing or rebinding the list can raise the event with nothing selected, so
                // there is nothing to look up.
                return;
            }
            // The selected item itself is the lookup key, so every item the caller adds must be a
            // key of sl_WindowsInstallerProperties.
            object slObject = this.MSIParams.sl_WindowsInstallerProperties[this.comboBoxProperties.SelectedItem];
            this.labelDescription.Text = this.MSIParams.GetDescription(slObject);
            this.labelFolder.Text = this.MSIParams.GetFolder(slObject);
        }

        //----------

        private void checkBoxSourceDir_CheckedChanged(
            object sender, EventArgs e)
        {
            // A command run from [SourceDir] does not use the folder list.
            this.comboBoxProperties.Enabled = !this.checkBoxSourceDir.Checked;
        }
    }
}
