/*
 * Adds a wizard page that copies the product name, version, language and enforcement flag out of
 * the shared MSIParameters on Load and back in on WizardNext. The language list shows the keys of
 * sl_Languages, while MSIParameters keeps the matching value, an LCID string. Load therefore maps
 * value to key, and WizardNext maps key back to value. Each edit of the name re-runs the SetActive
 * handler, so Next stays disabled while the name is empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;

namespace WIWW
{
    /// <summary>
    /// Wizard page for the product's name, version and language. The values are written back into
    /// the shared MSIParameters only when Next is pressed, and Next is offered once the product
    /// has a name.
    /// </summary>
    public class PackageMetaDataPage : InternalWizardPage
    {
        private Label labelProductName;
        private TextBox textBoxProductName;
        private Label labelProductVersion;
        private TextBox textBoxProductVersion;
        private Label labelLanguage;
        private ComboBox comboBoxLanguage;
        private CheckBox checkBoxLanguageEnforced;
        private IContainer components = null;
        private MSIParameters MSIParams;

        //----------

        public PackageMetaDataPage(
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
            this.labelProductName = new Label();
            this.textBoxProductName = new TextBox();
            this.labelProductVersion = new Label();
            this.textBoxProductVersion = new TextBox();
            this.labelLanguage = new Label();
            this.comboBoxLanguage = new ComboBox();
            this.checkBoxLanguageEnforced = new CheckBox();
            base.SuspendLayout();
            //
            // Banner
            //
            base.Banner.Size = new Size(495, 64);
            base.Banner.Subtitle = "Name the product and choose its language";
            base.Banner.Title = "Package Meta Data and Language";
            //
            // labelProductName
            //
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new Point(30, 83);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new Size(76, 13);
            this.labelProductName.TabIndex = 1;
            this.labelProductName.Text = "Product &name:";
            //
            // textBoxProductName
            //
            this.textBoxProductName.Location = new Point(150, 80);
            this.textBoxProductName.Name = "textBoxProductName";
            this.textBoxProductName.Size = new Size(290, 20);
            this.textBoxProductName.TabIndex = 10;
            this.textBoxProductName.TextChanged += new EventHandler(this.textBoxProductName_TextChanged);
            //
            // labelProductVersion
            //
            this.labelProductVersion.AutoSize = true;
            this.labelProductVersion.Location = new Point(30, 112);
            this.labelProductVersion.Name = "labelProductVersion";
            this.labelProductVersion.Size = new Size(83, 13);
            this.labelProductVersion.TabIndex = 2;
            this.labelProductVersion.Text = "Product &version:";
            //
            // textBoxProductVersion
            //
            this.textBoxProductVersion.Location = new Point(150, 109);
            this.textBoxProductVersion.Name = "textBoxProductVersion";
            this.textBoxProductVersion.Size = new Size(120, 20);
            this.textBoxProductVersion.TabIndex = 20;
            //
            // labelLanguage
            //
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new Point(30, 141);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new Size(94, 13);
            this.labelLanguage.TabIndex = 3;
            this.labelLanguage.Text = "Product &language:";
            //
            // comboBoxLanguage
            //
            this.comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.Location = new Point(150, 138);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new Size(290, 21);
            this.comboBoxLanguage.TabIndex = 30;
            //
            // checkBoxLanguageEnforced
            //
            this.checkBoxLanguageEnforced.AutoSize = true;
            this.checkBoxLanguageEnforced.Location = new Point(30, 170);
            this.checkBoxLanguageEnforced.Name = "checkBoxLanguageEnforced";
            this.checkBoxLanguageEnforced.Size = new Size(330, 17);
            this.checkBoxLanguageEnforced.TabIndex = 40;
            this.checkBoxLanguageEnforced.Text = "&Enforce this language (install only where the system language matches)";
            this.checkBoxLanguageEnforced.UseVisualStyleBackColor = true;
            //
            // PackageMetaDataPage
            //
            base.Controls.Add(this.checkBoxLanguageEnforced);
            base.Controls.Add(this.comboBoxLanguage);
            base.Controls.Add(this.labelLanguage);
            base.Controls.Add(this.textBoxProductVersion);
            base.Controls.Add(this.labelProductVersion);
            base.Controls.Add(this.textBoxProductName);
            base.Controls.Add(this.labelProductName);
            base.Name = "PackageMetaDataPage";
            base.Size = new Size(495, 320);
            base.Load += new EventHandler(this.PackageMetaDataPage_Load);
            base.SetActive += new CancelEventHandler(this.PackageMetaDataPage_SetActive);
            base.WizardNext += new WizardPageEventHandler(this.PackageMetaDataPage_WizardNext);

            this.Controls.SetChildIndex(this.Banner, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //-----------

        private void PackageMetaDataPage_Load(
            object sender, EventArgs e)
        {
            // The page starts with the values MSIParameters holds at load time; the language list
            // starts on the name whose LCID is s_ProductLCID.
            SortedList sl_Languages = this.MSIParams.sl_Languages;
            this.textBoxProductName.Text = this.MSIParams.s_ProductName;
            this.textBoxProductVersion.Text = this.MSIParams.s_ProductVersion;
            // GetKeyList yields the language names in sorted key order, and binding it as
            // DataSource makes the combo list exactly those keys.
            this.comboBoxLanguage.DataSource = sl_Languages.GetKeyList();
            // s_ProductLCID must be one of the list's values: IndexOfValue returns -1 otherwise,
            // and GetKey(-1) throws ArgumentOutOfRangeException.
            this.comboBoxLanguage.SelectedItem = sl_Languages.GetKey(sl_Languages.IndexOfValue(this.MSIParams.s_ProductLCID));
            this.checkBoxLanguageEnforced.Checked = this.MSIParams.b_LanguageEnforced;
        }

        //-----------

        private void PackageMetaDataPage_SetActive(
            object sender, CancelEventArgs e)
        {
            // Next is enabled only once the product has a name. This method is also called from
            // the name's TextChanged handler with null arguments.
            if (this.textBoxProductName.Text.Length > 0)
            {
                // Back is offered in both branches; only Next depends on the name.
                this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
            }
            else
            {
                this.SetWizardButtons(WizardButtons.Back);
            }
        }

        //-----------

        private void textBoxProductName_TextChanged(
            object sender, EventArgs e)
        {
            // Passing nulls works because the handler reads neither argument.
            PackageMetaDataPage_SetActive(null, null);
        }

        //-----------

        private void PackageMetaDataPage_WizardNext(
            object sender, WizardPageEventArgs e)
        {
            SortedList sl_Languages = this.MSIParams.sl_Languages;
            // Name and version are stored exactly as typed, with no trimming or format check.
            this.MSIParams.s_ProductName = this.textBoxProductName.Text;
            this.MSIParams.s_ProductVersion = this.textBoxProductVersion.Text;
            // SelectedItem is one of the keys bound in Load, so indexing the same SortedList
            // returns that language's LCID string.
            this.MSIParams.s_ProductLCID = (string)sl_Languages[this.comboBoxLanguage.SelectedItem];
            this.MSIParams.b_LanguageEnforced = this.checkBoxLanguageEnforced.Checked;
        }
    }
}
