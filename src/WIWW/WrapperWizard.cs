/*
 * Builds the main wizard form. Every page receives the object created in the constructor, so a
 * value one page stores is visible to the pages after it.
 */
using Wizard.UI;

namespace WIWW
{
    /// <summary>
    /// The wizard: one MSIParameters handed to every page, the pages in the order they are shown.
    /// </summary>
    public class WrapperWizard : WizardSheet
    {
        private MSIParameters MSIParams;

        //----------

        public WrapperWizard()
        {
            // Must exist before InitializeComponent runs, because each page constructor receives
            // it there.
            this.MSIParams = new MSIParameters();

            InitializeComponent();
        }

        //----------

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // WrapperWizard
            //
            this.Name = "WrapperWizard";
            this.Text = "Windows Installer Wrapper Wizard";
            this.Pages.Add(new OpenSavePage(this.MSIParams));
            this.Pages.Add(new InstallCommandsPage(this.MSIParams));
            this.Pages.Add(new InstallCommandsPage(this.MSIParams, true));
            this.Pages.Add(new ProductAppearancePage(this.MSIParams));
            this.Pages.Add(new PackageMetaDataPage(this.MSIParams));
            this.Pages.Add(new SummaryPage(this.MSIParams));
            this.Pages.Add(new CompletePage(this.MSIParams));
            this.ResumeLayout(false);
        }
    }
}
