/*
 * Lets the user either create a new msi file through a save dialog or open an existing one through
 * an open dialog. It remembers one path for each choice in FileNew and FileOpen, so switching
 * between the radio buttons keeps both. Next is enabled only once the selected mode has a
 * non-empty path. On Next the mode and its path are written to MSIParams.b_NewFile and
 * MSIParams.s_FileName. The open radio button is disabled in the designer, and it becomes checked
 * only when Load finds b_NewFile false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;

namespace WIWW
{
    public class OpenSavePage : InternalWizardPage
    {
        private RadioButton radioButtonNew;
        private RadioButton radioButtonOpen;
        private Button buttonBrowse;
        private Label labelFilename;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private IContainer components = null;
        private MSIParameters MSIParams;
        /// <summary>
        /// Path chosen in the save dialog; an empty string means none has been chosen yet.
        /// </summary>
        private string FileNew;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Path chosen in the open dialog; an empty string means none has been chosen yet.
        /// </summary>
        private string FileOpen;

        //----------

        public OpenSavePage(
            MSIParameters myParams)
        {
            this.MSIParams = myParams;

            // Starting with empty strings keeps the Length checks below from ever meeting null.
            this.FileOpen = "";
            this.FileNew = "";

            InitializeComponent();
        }

        //-----------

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
            this.radioButtonNew = new RadioButton();
            this.radioButtonOpen = new RadioButton();
            this.buttonBrowse = new Button();
            this.labelFilename = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.label1 = new Label();
            this.label2 = new Label();
            base.SuspendLayout();
            //
            // Banner
            //
            base.Banner.Size = new Size(495, 64);
            base.Banner.Subtitle = "You can open an existing file or create a new one";
            base.Banner.Title = "Windows Installer File";
            //
            // radioButtonNew
            //
            this.radioButtonNew.AutoSize = true;
            this.radioButtonNew.Location = new Point(33, 149);
            this.radioButtonNew.Name = "radioButtonNew";
            this.radioButtonNew.Size = new Size(208, 17);
            this.radioButtonNew.TabIndex = 10;
            this.radioButtonNew.TabStop = true;
            this.radioButtonNew.Text = "&Create a new Windows Installer msi file";
            this.radioButtonNew.UseVisualStyleBackColor = true;
            this.radioButtonNew.CheckedChanged += new EventHandler(this.radioButtonNew_CheckedChanged);
            //
            // radioButtonOpen
            //
            this.radioButtonOpen.AutoSize = true;
            this.radioButtonOpen.Enabled = false;
            this.radioButtonOpen.Location = new Point(33, 172);
            this.radioButtonOpen.Name = "radioButtonOpen";
            this.radioButtonOpen.Size = new Size(224, 17);
            this.radioButtonOpen.TabIndex = 20;
            this.radioButtonOpen.TabStop = true;
            this.radioButtonOpen.Text = "&Open an existing Windows Installer msi file";
            this.radioButtonOpen.UseVisualStyleBackColor = true;
            //
            // buttonBrowse
            //
            this.buttonBrowse.Location = new Point(33, 195);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(75, 23);
            this.buttonBrowse.TabIndex = 30;
            this.buttonBrowse.Text = "B&rowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            //
            // labelFilename
            //
            this.labelFilename.Location = new Point(30, 231);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new Size(443, 47);
            this.labelFilename.TabIndex = 4;
            //
            // openFileDialog1
            //
            this.openFileDialog1.Filter = "Windows Installer files|*.msi";
            //
            // saveFileDialog1
            //
            this.saveFileDialog1.Filter = "Windows Installer files (*.msi)|*.msi";
            //
            // label1
            //
            this.label1.Location = new Point(30, 80);
            this.label1.Name = "label1";
            this.label1.Size = new Size(443, 38);
            this.label1.TabIndex = 5;
            this.label1.Text = "Create a new Windows Installer msi file or open an existing one. If you open an existing Windows Installer msi file, then this file must have been previously created using this wizard.";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 133);
            this.label2.Name = "label2";
            this.label2.Size = new Size(127, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "What do you want to do?";
            //
            // OpenSavePage
            //
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.labelFilename);
            base.Controls.Add(this.buttonBrowse);
            base.Controls.Add(this.radioButtonOpen);
            base.Controls.Add(this.radioButtonNew);
            base.Name = "OpenSavePage";
            base.Size = new Size(495, 320);
            base.Load += new EventHandler(this.OpenSavePage_Load);
            base.SetActive += new CancelEventHandler(this.OpenSavePage_SetActive);
            base.WizardNext += new WizardPageEventHandler(this.OpenSavePage_WizardNext);

            this.Controls.SetChildIndex(this.radioButtonNew, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.radioButtonOpen, 0);
            this.Controls.SetChildIndex(this.buttonBrowse, 0);
            this.Controls.SetChildIndex(this.labelFilename, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //-----------

        private void OpenSavePage_SetActive(
           object sender,
           CancelEventArgs e)
        {
            // Only the path of the selected mode counts toward enabling Next; a path remembered
            // for the other mode does not.
            if (this.radioButtonNew.Checked == true)
            {
                if (this.FileNew.Length > 0)
                {
                    this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                }
                else
                {
                    this.SetWizardButtons(WizardButtons.Back);
                }
            }
            else
            {
                if (this.FileOpen.Length > 0)
                {
                    this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                }
                else
                {
                    this.SetWizardButtons(WizardButtons.Back);
                }
            }
        }

        //-----------

        private void buttonBrowse_Click(
            object sender, EventArgs e)
        {
            if (this.radioButtonNew.Checked == true)
            {
                if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.FileNew = this.saveFileDialog1.FileName;
                    this.labelFilename.Text = this.FileNew;
                }
            }
            else
            {
                if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.FileOpen = this.openFileDialog1.FileName;
                    this.labelFilename.Text = this.FileOpen;
                }
            }
            // Updates the wizard buttons after a possible new path; the handler does not use its
            // arguments, so passing null is fine.
            OpenSavePage_SetActive(null, null);
        }

        //-----------

        private void radioButtonNew_CheckedChanged(
            object sender, EventArgs e)
        {
            // This handler fires on both check and uncheck of the new-file button, so it covers
            // both modes and shows the path of whichever is now selected.
            if (this.radioButtonNew.Checked == true)
            {
                if (this.FileNew.Length <= 0)
                {
                    this.labelFilename.Text = "";
                }
                else
                {
                    this.labelFilename.Text = this.FileNew;
                }
            }
            else
            {
                if (this.FileOpen.Length <= 0)
                {
                    this.labelFilename.Text = "";
                }
                else
                {
                    this.labelFilename.Text = this.FileOpen;
                }
            }
            OpenSavePage_SetActive(null, null);
        }

        //-----------

        private void OpenSavePage_Load(
            object sender, EventArgs e)
        {
            // Restores the mode from MSIParams when the page loads, for example after Next was
            // used earlier.
            if (this.MSIParams.b_NewFile)
            {
                this.radioButtonNew.Checked = true;
            }
            else
            {
                this.radioButtonOpen.Checked = true;
            }
        }

        //-----------

        private void OpenSavePage_WizardNext(
            object sender, WizardPageEventArgs e)
        {
            // The path of the selected mode becomes s_FileName, and the other mode's path is not
            // passed on.
            if (this.radioButtonNew.Checked == true)
            {
                this.MSIParams.b_NewFile = true;
                this.MSIParams.s_FileName = this.FileNew;
            }
            else
            {
                this.MSIParams.b_NewFile = false;
                this.MSIParams.s_FileName = this.FileOpen;
            }
        }
    }
}
