/*
 * Adds a wizard page that gathers four Add or Remove Programs flags and a required Windows version
 * and service pack into the shared MSIParameters. Load binds each combo to the keys of a sorted
 * list held by MSIParameters and preselects one entry by its display text. WizardNext stores the
 * check boxes directly and turns each selected key back into its list value. Next is always
 * enabled, since every control already holds a usable choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;

namespace WIWW
{
    /// <summary>
    /// Wizard page for how the product shows in Add or Remove Programs and which Windows version
    /// and service pack it needs. The choices are written back into the shared MSIParameters only
    /// when Next is pressed.
    /// </summary>
    public class ProductAppearancePage : InternalWizardPage
    {
        private CheckBox checkBoxARPNOMODIFY;
        private CheckBox checkBoxARPSYSTEMCOMPONENT;
        private CheckBox checkBoxARPNOREMOVE;
        private CheckBox checkBoxARPNOREPAIR;
        private Label labelWindows;
        private ComboBox comboBoxWindows;
        private Label labelServicepack;
        private ComboBox comboBoxServicepack;
        private CheckBox checkBoxWindowsVersionEnforced;
        private IContainer components = null;
        private MSIParameters MSIParams;

        //----------

        public ProductAppearancePage(
            MSIParameters myParams)
        {
            this.MSIParams = myParams;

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
            this.checkBoxARPNOMODIFY = new CheckBox();
            this.checkBoxARPSYSTEMCOMPONENT = new CheckBox();
            this.checkBoxARPNOREMOVE = new CheckBox();
            this.checkBoxARPNOREPAIR = new CheckBox();
            this.labelWindows = new Label();
            this.comboBoxWindows = new ComboBox();
            this.labelServicepack = new Label();
            this.comboBoxServicepack = new ComboBox();
            this.checkBoxWindowsVersionEnforced = new CheckBox();
            base.SuspendLayout();
            //
            // Banner
            //
            base.Banner.Size = new Size(495, 64);
            base.Banner.Subtitle = "Set how the product appears and which Windows it needs";
            base.Banner.Title = "Product Appearance and Requirements";
            //
            // checkBoxARPNOMODIFY
            //
            this.checkBoxARPNOMODIFY.AutoSize = true;
            this.checkBoxARPNOMODIFY.Location = new Point(30, 80);
            this.checkBoxARPNOMODIFY.Name = "checkBoxARPNOMODIFY";
            this.checkBoxARPNOMODIFY.Size = new Size(280, 17);
            this.checkBoxARPNOMODIFY.TabIndex = 10;
            this.checkBoxARPNOMODIFY.Text = "Disable functionality that &modifies this product";
            this.checkBoxARPNOMODIFY.UseVisualStyleBackColor = true;
            //
            // checkBoxARPSYSTEMCOMPONENT
            //
            this.checkBoxARPSYSTEMCOMPONENT.AutoSize = true;
            this.checkBoxARPSYSTEMCOMPONENT.Location = new Point(30, 103);
            this.checkBoxARPSYSTEMCOMPONENT.Name = "checkBoxARPSYSTEMCOMPONENT";
            this.checkBoxARPSYSTEMCOMPONENT.Size = new Size(300, 17);
            this.checkBoxARPSYSTEMCOMPONENT.TabIndex = 20;
            this.checkBoxARPSYSTEMCOMPONENT.Text = "&Prevent display in the Add or Remove Programs list";
            this.checkBoxARPSYSTEMCOMPONENT.UseVisualStyleBackColor = true;
            //
            // checkBoxARPNOREMOVE
            //
            this.checkBoxARPNOREMOVE.AutoSize = true;
            this.checkBoxARPNOREMOVE.Location = new Point(30, 126);
            this.checkBoxARPNOREMOVE.Name = "checkBoxARPNOREMOVE";
            this.checkBoxARPNOREMOVE.Size = new Size(280, 17);
            this.checkBoxARPNOREMOVE.TabIndex = 30;
            this.checkBoxARPNOREMOVE.Text = "Disable functionality that &removes this product";
            this.checkBoxARPNOREMOVE.UseVisualStyleBackColor = true;
            //
            // checkBoxARPNOREPAIR
            //
            this.checkBoxARPNOREPAIR.AutoSize = true;
            this.checkBoxARPNOREPAIR.Location = new Point(30, 149);
            this.checkBoxARPNOREPAIR.Name = "checkBoxARPNOREPAIR";
            this.checkBoxARPNOREPAIR.Size = new Size(290, 17);
            this.checkBoxARPNOREPAIR.TabIndex = 40;
            this.checkBoxARPNOREPAIR.Text = "Disable the Re&pair button in the Programs wizard";
            this.checkBoxARPNOREPAIR.UseVisualStyleBackColor = true;
            //
            // labelWindows
            //
            this.labelWindows.AutoSize = true;
            this.labelWindows.Location = new Point(30, 186);
            this.labelWindows.Name = "labelWindows";
            this.labelWindows.Size = new Size(150, 13);
            this.labelWindows.TabIndex = 1;
            this.labelWindows.Text = "&Windows system requirement:";
            //
            // comboBoxWindows
            //
            this.comboBoxWindows.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxWindows.Location = new Point(240, 183);
            this.comboBoxWindows.Name = "comboBoxWindows";
            this.comboBoxWindows.Size = new Size(200, 21);
            this.comboBoxWindows.TabIndex = 50;
            //
            // labelServicepack
            //
            this.labelServicepack.AutoSize = true;
            this.labelServicepack.Location = new Point(30, 213);
            this.labelServicepack.Name = "labelServicepack";
            this.labelServicepack.Size = new Size(180, 13);
            this.labelServicepack.TabIndex = 2;
            this.labelServicepack.Text = "Windows &service pack requirement:";
            //
            // comboBoxServicepack
            //
            this.comboBoxServicepack.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxServicepack.Location = new Point(240, 210);
            this.comboBoxServicepack.Name = "comboBoxServicepack";
            this.comboBoxServicepack.Size = new Size(200, 21);
            this.comboBoxServicepack.TabIndex = 60;
            //
            // checkBoxWindowsVersionEnforced
            //
            this.checkBoxWindowsVersionEnforced.AutoSize = true;
            this.checkBoxWindowsVersionEnforced.Location = new Point(30, 240);
            this.checkBoxWindowsVersionEnforced.Name = "checkBoxWindowsVersionEnforced";
            this.checkBoxWindowsVersionEnforced.Size = new Size(300, 17);
            this.checkBoxWindowsVersionEnforced.TabIndex = 70;
            this.checkBoxWindowsVersionEnforced.Text = "&Enforce this Windows version (this operating system only)";
            this.checkBoxWindowsVersionEnforced.UseVisualStyleBackColor = true;
            //
            // ProductAppearancePage
            //
            base.Controls.Add(this.checkBoxWindowsVersionEnforced);
            base.Controls.Add(this.comboBoxServicepack);
            base.Controls.Add(this.labelServicepack);
            base.Controls.Add(this.comboBoxWindows);
            base.Controls.Add(this.labelWindows);
            base.Controls.Add(this.checkBoxARPNOREPAIR);
            base.Controls.Add(this.checkBoxARPNOREMOVE);
            base.Controls.Add(this.checkBoxARPSYSTEMCOMPONENT);
            base.Controls.Add(this.checkBoxARPNOMODIFY);
            base.Name = "ProductAppearancePage";
            base.Size = new Size(495, 320);
            base.Load += new EventHandler(this.ProductAppearancePage_Load);
            base.SetActive += new CancelEventHandler(this.ProductAppearancePage_SetActive);
            base.WizardNext += new WizardPageEventHandler(this.ProductAppearancePage_WizardNext);

            this.Controls.SetChildIndex(this.Banner, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //-----------

        private void ProductAppearancePage_Load(
            object sender, EventArgs e)
        {
            // Both lists start on their "0" entry, which puts no limit on the system.
            this.comboBoxWindows.DataSource = this.MSIParams.sl_WindowsVersions.GetKeyList();
            // The entry is chosen by its display text, so this string must match a key of
            // sl_WindowsVersions exactly.
            this.comboBoxWindows.SelectedItem = "Any Windows version";
            this.comboBoxServicepack.DataSource = this.MSIParams.sl_SPVersions.GetKeyList();
            // Same rule as above: this text must be a key of sl_SPVersions.
            this.comboBoxServicepack.SelectedItem = "Any servicepack";
        }

        //-----------

        private void ProductAppearancePage_SetActive(
            object sender, CancelEventArgs e)
        {
            // Unconditional, because nothing on this page has to be filled in before moving on.
            this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
        }

        //-----------

        private void ProductAppearancePage_WizardNext(
            object sender, WizardPageEventArgs e)
        {
            // Load never sets these boxes from MSIParameters, so the flags written here are only
            // what the user ticked on this page.
            this.MSIParams.b_ARPNOMODIFY = this.checkBoxARPNOMODIFY.Checked;
            this.MSIParams.b_ARPSYSTEMCOMPONENT = this.checkBoxARPSYSTEMCOMPONENT.Checked;
            this.MSIParams.b_ARPNOREMOVE = this.checkBoxARPNOREMOVE.Checked;
            this.MSIParams.b_ARPNOREPAIR = this.checkBoxARPNOREPAIR.Checked;
            // The lists show the names; the parameters take the version numbers behind them.
            this.MSIParams.s_WindowsLimit = (string)this.MSIParams.sl_WindowsVersions[this.comboBoxWindows.SelectedItem];
            this.MSIParams.s_ServicepackLimit = (string)this.MSIParams.sl_SPVersions[this.comboBoxServicepack.SelectedItem];
            this.MSIParams.b_WindowsVersionEnforced = this.checkBoxWindowsVersionEnforced.Checked;
        }
    }
}
