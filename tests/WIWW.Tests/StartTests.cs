/*
 * Tests the real wizard's first step. It opens on the OpenSavePage with Next disabled, a cancelled
 * Browse leaves Next disabled, and a path saved through the dialog enables it. Next then stores
 * the path in the sheet's MSIParams, marks the file as new and moves to the install commands page.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WIWW.Tests
{
    public class StartTests
    {
        [Fact]
        public void WizardStartsOnOpenSavePageAndOffersNextOnceAPathIsChosen()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".msi");
            WrapperWizard sheet = Driver.Show(new WrapperWizard());
            OpenSavePage page = Assert.IsType<OpenSavePage>(Driver.Page(sheet));
            Assert.Equal("Windows Installer File", page.Banner.Title);
            Assert.False(Driver.SheetButton(sheet, "nextButton").Enabled);

            // The save dialog is found as any modal form and driven through its controls: buttons
            // by their text, and the name by the one editable plain ComboBox.
            Driver.Answer<Form>(() => Driver.Click(page, "buttonBrowse"), dialog => dialog.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick());
            Assert.False(Driver.SheetButton(sheet, "nextButton").Enabled);
            int opened = Driver.Answer<Form>(() => Driver.Click(page, "buttonBrowse"), dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
            Assert.Equal(1, opened);
            Assert.True(Driver.SheetButton(sheet, "nextButton").Enabled);

            Driver.Next(sheet);
            MSIParameters parameters = Driver.Field<MSIParameters>(sheet, "MSIParams");
            Assert.Equal(path, parameters.s_FileName);
            Assert.True(parameters.b_NewFile);
            Assert.IsType<InstallCommandsPage>(Driver.Page(sheet));
            sheet.Close();
        }
    }
}
