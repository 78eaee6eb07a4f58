/*
 * Tests the commands page through its own buttons and the AddCommand dialog, which Driver.Answer
 * fills in while the dialog is open as a modal form. A MiddlePage follows the page so that Next
 * leaves it. The assertions show that rows reach parameters.lv_Install on that Next, in list
 * order, and again after Back, a removal and Next. A second test checks that Modify with no
 * selection opens no dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Wizard.UI;
using Xunit;

namespace WIWW.Tests
{
    public class InstallCommandsPageTests
    {
        /// <summary>
        /// Joins the folder, program and parameters columns with |. SubItems[0] is the item text
        /// itself, so the program is at index 1.
        /// </summary>
        static string[] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray();
        }

        [Fact]
        public void CommandsAddedMovedModifiedAndRemovedReachParametersInOrder()
        {
            MSIParameters parameters = new MSIParameters();
            InstallCommandsPage page = new InstallCommandsPage(parameters);
            WizardSheet sheet = Driver.Sheet(page, new MiddlePage());
            ListView list = Driver.Field<ListView>(page, "listViewInstall");

            // A folder path of 258 characters: longer than 256, within MAX_PATH.
            string appData = "/tmp/" + new string('a', 253);
            // The previous value is kept so the finally block can restore it for later tests;
            // restoring null removes the variable again.
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string description = null, folder = null, appDataFolder = null;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                Driver.Answer<AddCommand>(() => Driver.Click(page, "buttonAdd"), dialog =>
                {
                    dialog.comboBoxProperties.SelectedItem = "[AppDataFolder]";
                    appDataFolder = Driver.Field<Label>(dialog, "labelFolder").Text;
                    // Switching to [DesktopFolder] refreshes both labels. That last choice is what
                    // the added row keeps, as the Modify dialog later shows.
                    dialog.comboBoxProperties.SelectedItem = "[DesktopFolder]";
                    description = Driver.Field<Label>(dialog, "labelDescription").Text;
                    folder = Driver.Field<Label>(dialog, "labelFolder").Text;
                    dialog.textBoxProgram.Text = "setup.exe";
                    dialog.textBoxParams.Text = "/q";
                    Driver.Click(dialog, "buttonOK");
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
            // The AppDataFolder label is expected to show the variable's value untruncated.
            Assert.Equal(appData, appDataFolder);
            Assert.Equal("Full path to the Desktop folder for the current user.", description);
            Assert.EndsWith("Desktop", folder);
            // A null property ticks the SourceDir box, and the row shows [SourceDir], as the check
            // after the moves confirms.
            Driver.AddCommand(page, null, "tool.exe", "");
            // Cancelling the dialog adds no row, so the count stays at 2.
            Driver.Answer<AddCommand>(() => Driver.Click(page, "buttonAdd"), dialog => Driver.Click(dialog, "buttonCancel"));
            Assert.Equal(2, list.Items.Count);

            // The selection is cleared first so that only the first row is selected.
            list.SelectedItems.Clear();
            list.Items[0].Selected = true;
            // Trace: [setup.exe, tool.exe] becomes [tool.exe, setup.exe] on Down, goes back on Up,
            // and becomes [tool.exe, setup.exe] again on the second Down. This shows that the
            // selection follows the moved row.
            Driver.Click(page, "buttonDown");
            Assert.Equal("tool.exe", list.Items[0].SubItems[1].Text);
            Driver.Click(page, "buttonUp");
            Assert.Equal("setup.exe", list.Items[0].SubItems[1].Text);
            Driver.Click(page, "buttonDown");
            Assert.Equal("[SourceDir]|tool.exe|", Rows(list)[0]);
            // Modify edits the still-selected setup.exe row, now at index 1, and opens the dialog
            // filled from that row.
            Driver.Answer<AddCommand>(() => Driver.Click(page, "buttonModify"), dialog =>
            {
                Assert.Equal("[DesktopFolder]", dialog.comboBoxProperties.Text);
                Assert.Equal("setup.exe", dialog.textBoxProgram.Text);
                dialog.comboBoxProperties.SelectedItem = "[SystemFolder]";
                dialog.textBoxProgram.Text = "msiexec.exe";
                dialog.textBoxParams.Text = "/i [SourceDir]x.msi";
                Driver.Click(dialog, "buttonOK");
            });
            // The rows reach parameters only when Next leaves the page.
            Driver.Next(sheet);
            Assert.Equal(new[] { "[SourceDir]|tool.exe|", "[SystemFolder]|msiexec.exe|/i [SourceDir]x.msi" }, Rows(parameters.lv_Install));

            // Back returns to the page with its list intact. Removing the first row and pressing
            // Next again leaves parameters with only the modified row.
            Driver.SheetButton(sheet, "backButton").PerformClick();
            list.SelectedItems.Clear();
            list.Items[0].Selected = true;
            Driver.Click(page, "buttonRemove");
            Driver.Next(sheet);
            Assert.Equal(new[] { "[SystemFolder]|msiexec.exe|/i [SourceDir]x.msi" }, Rows(parameters.lv_Install));
            sheet.Close();
        }

        [Fact]
        public void ModifyWithNothingSelectedOpensNoDialog()
        {
            InstallCommandsPage page = new InstallCommandsPage(new MSIParameters());
            WizardSheet sheet = Driver.Sheet(page);

            // Answer returns 0 when no modal AddCommand opens. The Close answer only keeps the
            // test from hanging if one did open.
            int opened = Driver.Answer<AddCommand>(() => Driver.Click(page, "buttonModify"), dialog => dialog.Close());

            Assert.Equal(0, opened);
            sheet.Close();
        }
    }
}
