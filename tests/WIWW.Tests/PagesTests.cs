/*
 * Tests that the wizard's data pages hand what their controls hold to MSIParameters. Each
 * single-page test shows the page before a MiddlePage, sets controls directly or through Driver,
 * and presses Next. Next is when the values are copied, as the null check before it shows. The
 * last test runs the install, uninstall, appearance and meta data pages in order before the
 * summary page. It then checks the summary text built from what those pages set.
 */
using System.Windows.Forms;
using Wizard.UI;
using Xunit;

namespace WIWW.Tests
{
    public class PagesTests
    {
        [Fact]
        public void UninstallPageHandsItsListAndRebootFlagToTheUninstallMembers()
        {
            MSIParameters parameters = new MSIParameters();
            // The second argument makes this the uninstall page. Its banner title changes, and its
            // list and its reboot box, still named checkBoxInstallReboot, fill the UnInstall
            // members. The install members keep their defaults, null and false.
            InstallCommandsPage page = new InstallCommandsPage(parameters, true);
            WizardSheet sheet = Driver.Sheet(page, new MiddlePage());
            Assert.Equal("Uninstall Commands", page.Banner.Title);

            Driver.AddCommand(page, "[SystemFolder]", "cleanup.exe", "/s");
            Driver.Field<CheckBox>(page, "checkBoxInstallReboot").Checked = true;
            Driver.Next(sheet);

            Assert.Equal("cleanup.exe", parameters.lv_UnInstall.Items[0].SubItems[1].Text);
            Assert.True(parameters.b_UnInstallReboot);
            Assert.Null(parameters.lv_Install);
            Assert.False(parameters.b_InstallReboot);
            sheet.Close();
        }

        [Fact]
        public void AppearancePageHandsItsChoicesToParametersOnNext()
        {
            MSIParameters parameters = new MSIParameters();
            ProductAppearancePage page = new ProductAppearancePage(parameters);
            WizardSheet sheet = Driver.Sheet(page, new MiddlePage());
            ComboBox windows = Driver.Field<ComboBox>(page, "comboBoxWindows");
            ComboBox servicepack = Driver.Field<ComboBox>(page, "comboBoxServicepack");
            // Before any choice, both lists show their any-version entries.
            Assert.Equal("Any Windows version", windows.Text);
            Assert.Equal("Any servicepack", servicepack.Text);

            // The page turns these names into limits: Windows 2008 Server gives 600 and
            // Servicepack 2 gives 2.
            windows.SelectedItem = "Windows 2008 Server";
            servicepack.SelectedItem = "Servicepack 2";
            Driver.Field<CheckBox>(page, "checkBoxARPNOREMOVE").Checked = true;
            Driver.Field<CheckBox>(page, "checkBoxWindowsVersionEnforced").Checked = true;
            // Nothing is copied before Next.
            Assert.Null(parameters.s_WindowsLimit);
            Driver.Next(sheet);

            Assert.Equal("600", parameters.s_WindowsLimit);
            Assert.Equal("2", parameters.s_ServicepackLimit);
            Assert.True(parameters.b_ARPNOREMOVE);
            // ARPNOMODIFY has its own box, which stays unticked here.
            Assert.False(parameters.b_ARPNOMODIFY);
            Assert.True(parameters.b_WindowsVersionEnforced);
            sheet.Close();
        }

        [Fact]
        public void MetaDataPageOffersNextOnceNamedAndGivesTheLanguagesLcid()
        {
            MSIParameters parameters = new MSIParameters();
            PackageMetaDataPage page = new PackageMetaDataPage(parameters);
            WizardSheet sheet = Driver.Sheet(page, new MiddlePage());
            ComboBox language = Driver.Field<ComboBox>(page, "comboBoxLanguage");
            // The page starts on Dutch - Netherlands with version 1.0.0 and keeps Next disabled
            // while the name is empty. The stub changes nextButton.Enabled only in
            // SetWizardButtons, so this state and the enabling below both come from the page
            // calling it.
            Assert.Equal("Dutch - Netherlands", language.Text);
            Assert.Equal("1.0.0", Driver.Field<TextBox>(page, "textBoxProductVersion").Text);
            Assert.False(Driver.SheetButton(sheet, "nextButton").Enabled);

            Driver.Field<TextBox>(page, "textBoxProductName").Text = "Demo Tool";
            // Setting the text alone, with no click, enables Next.
            Assert.True(Driver.SheetButton(sheet, "nextButton").Enabled);
            // German - Germany is handed on as LCID 1031.
            language.SelectedItem = "German - Germany";
            Driver.Next(sheet);

            Assert.Equal("Demo Tool", parameters.s_ProductName);
            Assert.Equal("1031", parameters.s_ProductLCID);
            sheet.Close();
        }

        [Fact]
        public void SummaryShowsWhatThePagesSet()
        {
            MSIParameters parameters = new MSIParameters();
            InstallCommandsPage install = new InstallCommandsPage(parameters);
            InstallCommandsPage uninstall = new InstallCommandsPage(parameters, true);
            ProductAppearancePage appearance = new ProductAppearancePage(parameters);
            PackageMetaDataPage metaData = new PackageMetaDataPage(parameters);
            SummaryPage summary = new SummaryPage(parameters);
            // There is no MiddlePage here: each Next copies one page's values and shows the
            // following page.
            WizardSheet sheet = Driver.Sheet(install, uninstall, appearance, metaData, summary);

            Driver.AddCommand(install, "[SystemFolder]", "msiexec.exe", "/i setup.msi");
            Driver.AddCommand(install, null, "run.cmd", "");
            Driver.Next(sheet);
            Driver.AddCommand(uninstall, "[SystemFolder]", "cleanup.exe", "");
            Driver.Next(sheet);
            Driver.Field<ComboBox>(appearance, "comboBoxWindows").SelectedItem = "Windows Vista";
            Driver.Field<ComboBox>(appearance, "comboBoxServicepack").SelectedItem = "Servicepack 1";
            Driver.Next(sheet);
            Driver.Field<TextBox>(metaData, "textBoxProductName").Text = "Demo Tool";
            Driver.Field<ComboBox>(metaData, "comboBoxLanguage").SelectedItem = "English - United States";
            // After the fourth Next the summary is on show, and every earlier page has copied its
            // values.
            Driver.Next(sheet);

            string text = Driver.Field<RichTextBox>(summary, "richTextBoxSummary").Text;
            Assert.Contains("Install commands:\nCommand 1 of 2\nFolder: [SystemFolder] \nProgram: msiexec.exe \nParameters: /i setup.msi\nCommand 2 of 2\nFolder: [SourceDir] \nProgram: run.cmd \nParameters: <none>\n", text);
            Assert.Contains("UnInstall commands:\nCommand 1 of 1\nFolder: [SystemFolder] \nProgram: cleanup.exe \n", text);
            // Windows Vista gives 600 and Servicepack 1 gives 1, and English - United States below
            // gives locale 1033.
            Assert.Contains("Windows system requirements: 600\nWindows service pack requirement: 1\n", text);
            Assert.Contains("Product name: Demo Tool\n", text);
            Assert.Contains("Product language locale: 1033\n", text);
            sheet.Close();
        }
    }
}
