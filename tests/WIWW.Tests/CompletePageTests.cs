/*
 * Tests the page that writes the installer package. Each test fills an MSIParameters by hand,
 * shows it in a two-page sheet behind a MiddlePage and presses Next once, so the CompletePage
 * becomes the page on show. Successful runs are checked by exporting tables of the written file
 * with the msiinfo tool and matching its tab-separated rows. Failing runs are checked by the
 * status text and by which sheet buttons stay enabled. Process.Start must find msiinfo by that
 * name, or the first two tests fail.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Wizard.UI;
using Xunit;

namespace WIWW.Tests
{
    public class CompletePageTests
    {
        /// <summary>
        /// Builds a ListView like the one the commands page fills. Each row array becomes one item:
        /// its first string is the item text (the folder) and the rest are sub-items (program, then
        /// parameters). With no rows the list is empty, not null.
        /// </summary>
        static ListView Commands(params string[][] rows)
        {
            ListView list = new ListView();
            foreach (string[] row in rows)
            {
                list.Items.Add(new ListViewItem(row));
            }
            return list;
        }

        /// <summary>
        /// Both pages are added before the form is shown, so OnLoad activates the MiddlePage. The
        /// Next click then activates the CompletePage and, because the form is already shown, also
        /// raises its SetPostActive. Everything the tests check must be in place by the time that
        /// click returns.
        /// </summary>
        static WizardSheet Complete(MSIParameters parameters)
        {
            WizardSheet sheet = Driver.Sheet(new MiddlePage(), new CompletePage(parameters));
            Driver.Next(sheet);
            return sheet;
        }

        /// <summary>
        /// The arguments are joined with single spaces and not quoted, so none of them may contain
        /// a space.
        /// </summary>
        static string MsiInfo(params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("msiinfo", string.Join(" ", arguments));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // The output is read to the end before waiting for exit, so a full output pipe
                // cannot stall the tool while the test waits on it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Line endings are reduced to \n, so the expected rows, written with \n, match
                // whatever ending the tool prints.
                return output.Replace("\r\n", "\n");
            }
        }

        [Fact]
        public void WritesThePackageWithTheCommandsPropertiesConditionsAndSummary()
        {
            // A random name in the existing temp folder keeps runs apart, and writing the file is
            // expected to succeed.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".msi");
            MSIParameters parameters = new MSIParameters();
            parameters.s_FileName = path;
            parameters.s_ProductName = "Dan's Tool";
            parameters.s_ProductVersion = "2.1.0";
            parameters.s_ProductLCID = "1033";
            parameters.b_LanguageEnforced = true;
            parameters.b_InstallReboot = true;
            parameters.b_UnInstallReboot = true;
            parameters.b_ARPNOMODIFY = true;
            parameters.s_WindowsLimit = "501";
            parameters.s_ServicepackLimit = "2";
            // The second folder has text after its bracketed property. The expected command row is
            // [DesktopFolder]run.cmd, so only the bracketed part is joined to the program.
            parameters.lv_Install = Commands(
                new[] { "[SystemFolder]", "msiexec.exe", "/i [SourceDir]setup.msi" },
                new[] { "[DesktopFolder] Common", "run.cmd", "/msg 'done'" });
            parameters.lv_UnInstall = Commands(new[] { "[SourceDir]", "clean.exe", "/all" });

            WizardSheet sheet = Complete(parameters);

            // Driver.Page returns the panel's first control, which is the CompletePage now on
            // show, and its status box is read by reflection.
            Assert.Contains("The following Windows Installer file was created:\n\n" + path, Driver.Field<RichTextBox>(Driver.Page(sheet), "richTextBoxStatus").Text);
            Assert.True(Driver.SheetButton(sheet, "finishButton").Enabled);
            // The stub would allow Back at page index 1, yet Back is off, so the page passed flags
            // without Back after writing.
            Assert.False(Driver.SheetButton(sheet, "backButton").Enabled);
            string actions = MsiInfo("export", path, "CustomAction");
            // Each install row yields a command action and a parameter action, numbered from 1 in
            // list order. The columns are action name, type, source and target.
            Assert.Contains("WIWW_InstallCommand1\t51\tInstallAction\t[SystemFolder]msiexec.exe\n", actions);
            Assert.Contains("WIWW_InstallParam1\t3186\tInstallAction\t/i [SourceDir]setup.msi\n", actions);
            Assert.Contains("WIWW_InstallCommand2\t51\tInstallAction\t[DesktopFolder]run.cmd\n", actions);
            Assert.Contains("WIWW_InstallParam2\t3186\tInstallAction\t/msg 'done'\n", actions);
            Assert.Contains("WIWW_UnInstallCommand1\t51\tUnInstallAction\t[SourceDir]clean.exe\n", actions);
            Assert.Contains("WIWW_UnInstallParam1\t3186\tUnInstallAction\t/all\n", actions);
            Assert.Contains("RunSPMSIEXT\t1\tspmsiext\tSetProperties\n", actions);
            string sequence = MsiInfo("export", path, "InstallExecuteSequence");
            // Sequence numbers follow row order, command before parameter. The two install rows
            // take 7001 to 7004, and the uninstall row starts at 7006. Install actions run unless
            // REMOVE is ALL; uninstall actions run only when it is.
            Assert.Contains("WIWW_InstallCommand1\tNOT (REMOVE = \"ALL\")\t7001\n", sequence);
            Assert.Contains("WIWW_InstallParam1\tNOT (REMOVE = \"ALL\")\t7002\n", sequence);
            Assert.Contains("WIWW_InstallCommand2\tNOT (REMOVE = \"ALL\")\t7003\n", sequence);
            Assert.Contains("WIWW_InstallParam2\tNOT (REMOVE = \"ALL\")\t7004\n", sequence);
            Assert.Contains("WIWW_UnInstallCommand1\tREMOVE = \"ALL\"\t7006\n", sequence);
            Assert.Contains("WIWW_UnInstallParam1\tREMOVE = \"ALL\"\t7007\n", sequence);
            // With both reboot flags set, ResolveSource and ScheduleReboot carry no condition. The
            // next test, with only the install reboot set, expects both to be limited to installs.
            Assert.Contains("ResolveSource\t\t850\n", sequence);
            Assert.Contains("ScheduleReboot\t\t8100\n", sequence);
            Assert.Contains("WIWW_FindNewProduct\tNEWPRODUCTFOUND\t210\n", sequence);
            string properties = MsiInfo("export", path, "Property");
            Assert.Contains("ProductName\tDan's Tool\n", properties);
            Assert.Contains("ProductVersion\t2.1.0\n", properties);
            Assert.Contains("ProductLanguage\t1033\n", properties);
            Assert.Contains("ARPNOMODIFY\t1\n", properties);
            // Only ARPNOMODIFY was set, so its row holds 1 and ARPNOREMOVE gets no row at all.
            Assert.DoesNotContain("ARPNOREMOVE", properties);
            Assert.Contains("REBOOTPROMPT\tReallySuppress\n", properties);
            string conditions = MsiInfo("export", path, "LaunchCondition");
            // This row comes from b_LanguageEnforced; the next test leaves that flag off and
            // expects no such row.
            Assert.Contains("SystemUILanguage = ProductLanguage\t", conditions);
            // Without b_WindowsVersionEnforced the limits are minimums, so 501 and 2 both get >=.
            // The next test enforces 600 with service pack 0 and expects = 600 with no service
            // pack part.
            Assert.Contains("NOT VersionNT OR (VersionNT >= 501 AND ServicePackLevel >= 2)\t", conditions);
            Assert.Contains("ACTION <> ADMIN\t", conditions);
            // suminfo prints the summary information, whose title is expected to be the product
            // name.
            Assert.Contains("Title: Dan's Tool\n", MsiInfo("suminfo", path));
            sheet.Close();
        }

        [Fact]
        public void InstallRebootAloneAndAnEnforcedWindowsVersionWithoutServicePackGetTheirOwnRows()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".msi");
            MSIParameters parameters = new MSIParameters();
            parameters.s_FileName = path;
            parameters.s_ProductName = "Demo Tool";
            parameters.b_InstallReboot = true;
            parameters.s_WindowsLimit = "600";
            parameters.s_ServicepackLimit = "0";
            parameters.b_WindowsVersionEnforced = true;
            // An empty third column gives a command with no parameters.
            parameters.lv_Install = Commands(new[] { "[SourceDir]", "setup.exe", "" }, new[] { "[SourceDir]", "second.exe", "" });
            // An empty list, not null, gives no uninstall commands.
            parameters.lv_UnInstall = Commands();

            WizardSheet sheet = Complete(parameters);

            Assert.True(Driver.SheetButton(sheet, "finishButton").Enabled);
            string sequence = MsiInfo("export", path, "InstallExecuteSequence");
            // With only the install reboot flag set, both reboot-related actions are limited to
            // installs.
            Assert.Contains("ScheduleReboot\tNOT (REMOVE = \"ALL\")\t8100\n", sequence);
            Assert.Contains("ResolveSource\tNOT (REMOVE = \"ALL\")\t850\n", sequence);
            Assert.DoesNotContain("RunSPMSIEXT", sequence);
            string conditions = MsiInfo("export", path, "LaunchCondition");
            Assert.Contains("NOT VersionNT OR (VersionNT = 600)\t", conditions);
            Assert.DoesNotContain("SystemUILanguage", conditions);
            sheet.Close();
        }

        [Fact]
        public void APathThatCannotBeWrittenReportsTheErrorAndOffersOnlyBack()
        {
            MSIParameters parameters = new MSIParameters();
            // The random directory is never created, so the file cannot be written under it and
            // the page reports the failure.
            parameters.s_FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "missing", "x.msi");

            WizardSheet sheet = Complete(parameters);

            Assert.StartsWith("An error occurred writing the Windows Installer file.", Driver.Field<RichTextBox>(Driver.Page(sheet), "richTextBoxStatus").Text);
            // Back is enabled because the page is at index 1. Next would be off in any case, since
            // SetWizardButtons in the stub turns it off on the last page whatever flags it gets.
            Assert.True(Driver.SheetButton(sheet, "backButton").Enabled);
            Assert.False(Driver.SheetButton(sheet, "finishButton").Enabled);
            Assert.False(Driver.SheetButton(sheet, "nextButton").Enabled);
            sheet.Close();
        }

        [Fact]
        public void AStatementThatFailsReportsItsQueryAndOffersOnlyBack()
        {
            MSIParameters parameters = new MSIParameters();
            parameters.s_FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".msi");
            parameters.s_ProductName = "Demo Tool";
            // The meta data page lets the version be cleared, and a property row needs a value.
            parameters.s_ProductVersion = "";

            WizardSheet sheet = Complete(parameters);

            // The status ends with Query: and the failing statement, with the value shown as the ?
            // parameter marker rather than the empty version.
            string status = Driver.Field<RichTextBox>(Driver.Page(sheet), "richTextBoxStatus").Text;
            Assert.StartsWith("An error occurred writing changes to the database", status);
            Assert.EndsWith("Query:\nINSERT INTO `Property` (`Property`,`Value`) VALUES ('ProductVersion',?)", status);
            Assert.True(Driver.SheetButton(sheet, "backButton").Enabled);
            Assert.False(Driver.SheetButton(sheet, "finishButton").Enabled);
            sheet.Close();
        }
    }
}
