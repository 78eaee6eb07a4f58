/*
 * Builds a Windows Installer package as the wizard's last page. SetActive shows a wait message and
 * turns off the wizard buttons, and SetPostActive then does the work. It copies an .msi template
 * embedded in the assembly to the chosen file, opens it in transacted mode and sets summary
 * information. It then adds Property, Component, Feature, Directory, CustomAction, sequence and
 * launch condition rows, one SQL statement per ExecutePackageDatabaseQuery call. The database and
 * summary handles live in two fields that the open helpers fill and the end of SetPostActive
 * closes. Each helper returns false after replacing the status text with its own error report, and
 * the first false ends the build.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Wizard.UI;
using WindowsInstaller;

using System.ComponentModel;

namespace WIWW
{
    /// <summary>
    /// Completion page -- 
    /// creates the Msi database and commits all of the specified package properties to it.
    /// </summary>
    public class CompletePage : ExternalWizardPage
    {
        #region "Member Variables"

        private System.Windows.Forms.Label labelWait;
        /// <summary>
        /// Stays null, because the designer code here creates no components; Dispose checks for
        /// that before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the progress text and at most one error report: every failing helper clears it
        /// before writing, so only the latest failure is shown.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBoxStatus;
        /// <summary>
        /// One-line hint under the status box. It reads "Please wait..." during the build and then
        /// switches to either the Finish or the Back instruction.
        /// </summary>
        private System.Windows.Forms.Label labelStatus;
        /// <summary>
        /// Wizard input read only while SetPostActive runs: product name, version, LCID, output
        /// file name, option flags and the install and uninstall list views.
        /// </summary>
        private MSIParameters m_params;
        /// <summary>
        /// Handle to the open package. OpenMSIDatabaseFile fills it through its out argument, every
        /// query and the summary stream use it, and SetPostActive closes it at the end.
        /// </summary>
        private System.IntPtr MsiDBHandle = System.IntPtr.Zero;
        /// <summary>
        /// Summary information handle taken from the database handle above, so it can exist only
        /// after the database opens. It is closed just before that handle.
        /// </summary>
        private System.IntPtr MsiSummaryHandle = System.IntPtr.Zero;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Only stores the parameters and builds the controls; nothing in myParams is read until
        /// the SetPostActive handler runs.
        /// </summary>
        public CompletePage(MSIParameters myParams)
            : base()
        {
            this.m_params = myParams;

            InitializeComponent();
        }

        #endregion

        #region "Initialization"

        /// <summary>
        /// Disposes the designer container when called from Dispose() rather than from a finalizer,
        /// then lets the base page release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the two labels and the status box, loads the sidebar image from
        /// the class resources, and hooks the Load, SetActive and SetPostActive handlers that drive
        /// the page. The closing SetChildIndex calls each move a control to index 0, so the last
        /// one moved, Sidebar, ends in front, followed by labelWait, labelStatus and
        /// richTextBoxStatus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
            this.labelWait = new System.Windows.Forms.Label();
            this.richTextBoxStatus = new System.Windows.Forms.RichTextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Sidebar.BackgroundImage")));
            this.Sidebar.Size = new System.Drawing.Size(165, 320);
            // 
            // labelWait
            // 
            this.labelWait.Location = new System.Drawing.Point(8, 64);
            this.labelWait.Name = "label1";
            this.labelWait.Size = new System.Drawing.Size(100, 23);
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "CompletePage";
            // 
            // richTextBoxStatus
            // 
            this.richTextBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxStatus.Location = new System.Drawing.Point(174, 64);
            this.richTextBoxStatus.Name = "richTextBoxStatus";
            this.richTextBoxStatus.Size = new System.Drawing.Size(307, 205);
            this.richTextBoxStatus.TabIndex = 3;
            this.richTextBoxStatus.Text = "";
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(171, 295);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(299, 23);
            this.labelStatus.TabIndex = 4;
            // 
            // CompletePage
            // 
            this.Controls.Add(this.labelWait);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.richTextBoxStatus);
            this.Name = "CompletePage";
            this.Size = new System.Drawing.Size(495, 320);
            this.Load += new System.EventHandler(this.CompletePage_Load);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetActive);
            this.SetPostActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetPostActive);
            this.Controls.SetChildIndex(this.richTextBoxStatus, 0);
            this.Controls.SetChildIndex(this.labelStatus, 0);
            this.Controls.SetChildIndex(this.labelWait, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region "Misc. Helper Functions"

        /// <summary>
        /// Prepares the page for the long build. With no wizard buttons enabled, the user cannot
        /// move away or cancel while the package is being written.
        /// </summary>
        void CompletePage_SetActive(object sender, CancelEventArgs e)
        {
            // first we disable next,prev,cancel buttons
            this.SetWizardButtons(WizardButtons.None);
            richTextBoxStatus.Clear();
            // The current selection font is kept so the bold and regular fonts below share its
            // family and size.
            Font f = richTextBoxStatus.SelectionFont;
            // Setting SelectionFont before inserting text at the caret makes the heading bold
            // without changing any other text.
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "Creating Windows Installer .msi file, one moment please. . .";
            // Switched back to regular so any text inserted after the heading is not bold.
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            labelStatus.Text = "Please wait...";
            // The wait cursor stays until the last line of SetPostActive sets the arrow back.
            Cursor = Cursors.WaitCursor;
        }




        private void CompletePage_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region "Main Code"

        /// <summary>
        /// Main Code -- do all database operations to commit committing all registery stuff...
        /// </summary>
        private void CompletePage_SetPostActive(object sender, CancelEventArgs e)
        {
            // Handles pending window messages, so the wait text and disabled buttons can be
            // painted before the database calls below hold the UI thread until they return.
            Application.DoEvents();
          
            // Becomes true only as the last step of the innermost success branch. Every failure,
            // whether a false condition or a goto, reaches the error label with it still false.
            bool doFinish = false;

            // GENERATE NEW PRODUCT and UPGRADE CODES HERE --WHY ELSE WOULD YOU CREAT A WRAPPER MSI?
            string strComponentID = "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";
            // Like the component ID, these are new GUIDs on every run, written in upper case
            // inside braces as {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}. The product code also
            // becomes the summary revision number, and the upgrade code keys the Upgrade row added
            // below.
            string strProductCode = "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";
            string strUpgradeCode = "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";

            // Filled from the executing assembly's version only after the first group of summary
            // properties has been written.
            string strVersion;


            // The && runs the three steps in this order, and each needs what the step before it
            // made: first the file, then the database handle. A false step skips the rest and
            // falls through to the closing code at the error label.
            if (CreateMSIDatabaseFile() && OpenMSIDatabaseFile() && OpenMSISummaryInformationStream())
            {
                // Seven summary properties are set before any table is touched; Title and Subject
                // come from the product name. They stay in the summary handle until
                // MsiSummaryInfoPersist further down writes them, and that call is reached only if
                // every step up to it succeeds.
                if (
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.Comments, VariantType.LPStr, "Visit http://www.valravo.com")
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.CreatingApplication, VariantType.LPStr, "WIWW")
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.Author, VariantType.LPStr, "WIWW")
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.LastSavedBy, VariantType.LPStr, "Windows Installer Wrapper Wizard")
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.RevisionNumber, VariantType.LPStr, strProductCode)
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.Title, VariantType.LPStr, m_params.s_ProductName)
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.Subject, VariantType.LPStr, m_params.s_ProductName + ". Created with the Windows Installer Wrapper Wizard")
                    )
                {
                strVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // Each property is written as an INSERT followed by an UPDATE. The INSERT adds the
                // row, which the template does not have. The UPDATE sets the same value again. Any
                // statement that fails, an INSERT of a row that is already there among them, ends
                // this chain.
                if (
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('WIWWVersion','" + strVersion + "')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='" + strVersion + "' WHERE `Property`='WIWWVersion'")
                    &&
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPHELPLINK','http://www.valravo.com')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='http://www.valravo.com' WHERE `Property`='ARPHELPLINK'")
                    &&
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('Manufacturer','http://www.valravo.com')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='http://www.valravo.com' WHERE `Property`='Manufacturer'")
                    &&
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPCOMMENTS','This package was created using the Windows Installer Wrapper Wizard.')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='This package was created using the Windows Installer Wrapper Wizard.' WHERE `Property`='ARPCOMMENTS'")
                    &&
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPCONTACT','Your local administrator.')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='Your local administrator.' WHERE `Property`='ARPCONTACT'")
                    &&
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPURLINFOABOUT','http://www.valravo.com')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='http://www.valravo.com' WHERE `Property`='ARPURLINFOABOUT'")

                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.Template, VariantType.LPStr, "Intel;" + m_params.s_ProductLCID)
                    &&
                    SetMSISummaryInformationProperty(SummaryInformationStreamProperty.Codepage, VariantType.I2, m_params.s_ProductLCID)
                    &&
                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ProductLanguage','" + m_params.s_ProductLCID + "')")
                    &&
                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='" + m_params.s_ProductLCID + "' WHERE `Property`='ProductLanguage'")
                    )
                {
                    // With language enforcement off, the short-circuit || skips all four inserts.
                    // With it on, RunSPMSIEXT is placed at sequence 90 in both the UI and execute
                    // sequences, and a launch condition compares SystemUILanguage with the
                    // ProductLanguage property set just above. For an LCID of "1033" the Template
                    // property set earlier reads "Intel;1033".
                    if (!m_params.b_LanguageEnforced ||
                        ExecutePackageDatabaseQuery("INSERT INTO `CustomAction` (`Action`,`Type`,`Source`,`Target`) VALUES ('RunSPMSIEXT','1','spmsiext', 'SetProperties')")
                        && ExecutePackageDatabaseQuery("INSERT INTO `InstallUISequence` (`Action`,`Condition`,`Sequence`) VALUES ('RunSPMSIEXT','','90')")
                        && ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('RunSPMSIEXT','','90')")
                        && ExecutePackageDatabaseQuery("INSERT INTO `LaunchCondition` (`Condition`,`Description`) VALUES ('SystemUILanguage = ProductLanguage','The language of this system ([SystemUILanguage]) does not match the language of the product you are trying to install ([ProductLanguage])')")                        
                        )
                    {
                        // Every SetMSISummaryInformationProperty call comes before this point, so
                        // one persist writes all nine summary values. In transacted mode they
                        // reach the file with the commit that ExecutePackageDatabaseQuery makes
                        // after its next successful statement.
                        MsiInterop.MsiSummaryInfoPersist(this.MsiSummaryHandle);
                        // Each of the four ARP options adds its property with the value 1 only
                        // when the option is set. An unset option makes the left side of || true
                        // and skips both statements, and a failed statement leaves every block
                        // below unrun.
                        if (!m_params.b_ARPNOMODIFY ||
                            (ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPNOMODIFY','1')") &&
                            ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='1' WHERE `Property`='ARPNOMODIFY'"))
                            )
                        {
                            if (!m_params.b_ARPSYSTEMCOMPONENT ||
                                (ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPSYSTEMCOMPONENT','1')") &&
                                ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='1' WHERE `Property`='ARPSYSTEMCOMPONENT'"))
                                )
                            {
                                if (!m_params.b_ARPNOREMOVE ||
                                    (ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPNOREMOVE','1')") &&
                                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='1' WHERE `Property`='ARPNOREMOVE'"))
                                    )
                                {
                                    // Last of the four option blocks. All four must pass before
                                    // the product rows are written.
                                    if (!m_params.b_ARPNOREPAIR ||
                                        (ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ARPNOREPAIR','1')") &&
                                        ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='1' WHERE `Property`='ARPNOREPAIR'"))
                                        )
                                    {
                                        // Text the user typed, the product name and version,
                                        // reaches the SQL through ? markers and a record, so a
                                        // quote in it cannot end a string literal; the generated
                                        // codes contain only hex digits, dashes and braces and are
                                        // concatenated directly. The rows refer to each other by
                                        // name: WIWW_Component sits in TempFolder under TARGETDIR
                                        // and uses WIWW_Registry as its key path. It belongs to
                                        // WWIW_Feature through FeatureComponents. The Upgrade row
                                        // sets NEWPRODUCTFOUND, which is the condition of
                                        // WIWW_FindNewProduct at sequence 210.
                                        if (
                                            ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ProductName',?)", m_params.s_ProductName)
                                            &&
                                            ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`=? WHERE `Property`='ProductName'", m_params.s_ProductName)
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ProductCode','" + strProductCode + "')")
                                            &&
                                            ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='" + strProductCode + "' WHERE `Property`='ProductCode'")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('ProductVersion',?)", m_params.s_ProductVersion)
                                            &&
                                            ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`=? WHERE `Property`='ProductVersion'", m_params.s_ProductVersion)
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('UpgradeCode','" + strUpgradeCode + "')")
                                            &&
                                            ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='" + strUpgradeCode + "' WHERE `Property`='UpgradeCode'")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Component` (`Component`,`ComponentId`,`Directory_`,`Attributes`,`Condition`,`KeyPath`) VALUES ('WIWW_Component','" + strComponentID + "','TempFolder','4','','WIWW_Registry')")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Feature` (`Feature`,`Feature_Parent`,`Title`,`Description`,`Display`,`Level`,`Directory_`,`Attributes`) VALUES ('WWIW_Feature','','WWIW','Will run custom commands defined using the Windows Installer Wrapper Wizard','0','1','','0')")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `FeatureComponents` (`Feature_`,`Component_`) VALUES ('WWIW_Feature','WIWW_Component')")
                                            &&
                                            ExecutePackageDatabaseQuery(@"INSERT INTO `PublishComponent` (`ComponentId`,`Qualifier`,`Component_`,`AppData`,`Feature_`) VALUES ('" + strComponentID + "','11','WIWW_Component','','WWIW_Feature')")
                                            &&
                                            ExecutePackageDatabaseQuery(@"INSERT INTO `Registry` (`Registry`,`Root`,`Key`,`Name`,`Value`,`Component_`) VALUES ('WIWW_Registry','-1','SOFTWARE\ValraVo\WIWW',?,'Installed on [Date] @ [Time]','WIWW_Component')", m_params.s_ProductName)
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES ('TARGETDIR','','SourceDir')")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES ('TempFolder','TARGETDIR','.:Temp')")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES ('WindowsFolder','TARGETDIR','Windows')")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES ('SystemFolder','TARGETDIR','System')")
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `LaunchCondition` (`Condition`,`Description`) VALUES ('ACTION <> ADMIN','This product does not support Admin Installs')")
                                            &&
                                            ExecutePackageDatabaseQuery(@"INSERT INTO `Media` (`DiskId`,`LastSequence`,`DiskPrompt`,`Cabinet`,`VolumeLabel`,`Source`) VALUES ('1','1',?,'',?,'')", "Please insert disk containing the " + m_params.s_ProductName + " file(s).", m_params.s_ProductName)
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Upgrade` (`UpgradeCode`,`VersionMin`,`VersionMax`,`Language`,`Attributes`,`Remove`,`ActionProperty`) VALUES ('" + strUpgradeCode + "',?,'','','2','','NEWPRODUCTFOUND')", m_params.s_ProductVersion)
                                            &&
                                            ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('SecureCustomProperties','NEWPRODUCTFOUND')")
                                            &&
                                            ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='NEWPRODUCTFOUND' WHERE `Property`='SecureCustomProperties'")
                                            &&
                                            ExecutePackageDatabaseQuery(@"INSERT INTO `CustomAction` (`Action`,`Type`,`Source`,`Target`) VALUES ('WIWW_FindNewProduct','1','', 'A higher upgrade is already installed')")
                                            &&
                                            ExecutePackageDatabaseQuery(@"INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('WIWW_FindNewProduct','NEWPRODUCTFOUND','210')")

                                            )
                                        {
                                            // index numbers the action names, so the actions are
                                            // named WIWW_InstallCommand1, WIWW_InstallParam1 and
                                            // so on. cseq is incremented before each use, so the
                                            // first command gets 7001 and its parameter 7002, and
                                            // the second gets 7003 and 7004.
                                            int index = 1;
                                            int cseq = 7000;
                                            string target, source, option;
                                            // Set once ResolveSource has its row, which only one
                                            // command can add.
                                            bool resolveSource = false;

                                            // Each row gives a target from its text, a source from
                                            // the second column and an option from the third. The
                                            // subitems are indexed directly, so every row needs at
                                            // least three columns.
                                            foreach (ListViewItem item in m_params.lv_Install.Items)
                                            {
                                                target = item.Text;
                                                source = item.SubItems[1].Text;
                                                option = item.SubItems[2].Text;

                                                // Anything after the last closing bracket is
                                                // dropped, so "[SystemFolder]cmd.exe" becomes
                                                // "[SystemFolder]". A target ending in "]" is kept,
                                                // and an empty target stays empty. A non-empty
                                                // target with no "]" becomes empty, because
                                                // LastIndexOf gives -1 and Substring(0, 0) follows.
                                                if (target.LastIndexOf("]") != target.Length - 1)
                                                {
                                                    target = target.Substring(0, target.LastIndexOf("]") + 1);
                                                }


                                                // Each command becomes two custom actions. The
                                                // command action has InstallAction as its Source and
                                                // target plus source as its Target. The parameter
                                                // action, sequenced right after it, has the same
                                                // Source and takes the option as its Target. Both
                                                // carry the condition that REMOVE is not "ALL", and
                                                // the user's text goes in through ? markers.
                                                if (
                                                ExecutePackageDatabaseQuery("INSERT INTO `CustomAction` (`Action`,`Type`,`Source`,`Target`) VALUES ('WIWW_InstallCommand" + index + "','51','InstallAction', ?)", target + source)
                                                 &&
                                                ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('WIWW_InstallCommand" + index + "','NOT (REMOVE = \"ALL\")','" + ++cseq + "')")
                                                 &&
                                                ExecutePackageDatabaseQuery("INSERT INTO `CustomAction` (`Action`,`Type`,`Source`,`Target`) VALUES ('WIWW_InstallParam" + index + "','3186','InstallAction', ?)", option)
                                                 &&
                                                ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('WIWW_InstallParam" + index + "','NOT (REMOVE = \"ALL\")','" + ++cseq + "')"))
                                                {

                                                    // The index advances only after all four inserts
                                                    // succeed, so the action names stay consecutive.
                                                    ++index;
                                                }
                                                else
                                                {
                                                    // A failed insert ends the package here, and the
                                                    // status box keeps that failure's message.
                                                    goto error;
                                                }


                                                // some actions might depend on SourceDir param... I know this should be pulled out manually by 
                                                // user, but now with silent setup most environment  variabels are unknown... that's the idea behind silent 
                                                // setup anyway... so just think about it - if you use Microsoft Office you would like to 
                                                // set SourceDir parameter to the Office's .msi  file, and since Office setup name is odd 
                                                // and some parameter values are odd - WIWW must be able to resolve this parameter 
                                                // source without any user help. I hope that this applies to others as well...
                                                if (!resolveSource && (target.ToUpper() == "[SOURCEDIR]" || option.ToUpper().Contains("[SOURCEDIR]")) &&
                                                    !(resolveSource = ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('ResolveSource','NOT (REMOVE = \"ALL\")','850')"))
                                                    )
                                                {
                                                    // The [SOURCEDIR] test ignores case. The trimmed
                                                    // target must equal it exactly, while the option
                                                    // need only contain it. Because resolveSource is
                                                    // assigned inside the condition, a successful insert
                                                    // at sequence 850 sets it and later matches in this
                                                    // loop skip the insert. Only a failed insert leads
                                                    // here.
                                                    goto error;
                                                }

                                                // note that 'reserved' `WIWW_` prefix for actions... we must know who creates ane entry, so I think this is OK
                                            }

                                            // Uninstall actions restart their names at 1 but keep
                                            // counting sequence numbers, and the extra increment
                                            // leaves one number unused between the two lists. With
                                            // two install commands cseq is 7004, becomes 7005
                                            // here, and the first uninstall pair gets 7006 and
                                            // 7007.
                                            index = 1;
                                            ++cseq;

                                            // Same steps as the install loop, using UnInstall
                                            // names, the UnInstallAction source and a REMOVE =
                                            // "ALL" condition, so these actions run only during
                                            // full removal.
                                            foreach (ListViewItem item in m_params.lv_UnInstall.Items)
                                            {
                                                target = item.Text;
                                                source = item.SubItems[1].Text;
                                                option = item.SubItems[2].Text;

                                                if (target.LastIndexOf("]") != target.Length - 1)
                                                {
                                                    target = target.Substring(0, target.LastIndexOf("]") + 1);
                                                }

                                                if (
                                                ExecutePackageDatabaseQuery("INSERT INTO `CustomAction` (`Action`,`Type`,`Source`,`Target`) VALUES ('WIWW_UnInstallCommand" + index + "','51','UnInstallAction', ?)", target + source)
                                                 &&
                                                ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('WIWW_UnInstallCommand" + index + "','REMOVE = \"ALL\"','" + ++cseq + "')")
                                                 &&
                                                ExecutePackageDatabaseQuery("INSERT INTO `CustomAction` (`Action`,`Type`,`Source`,`Target`) VALUES ('WIWW_UnInstallParam" + index + "','3186','UnInstallAction', ?)", option)
                                                 &&
                                                ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('WIWW_UnInstallParam" + index + "','REMOVE = \"ALL\"','" + ++cseq + "')")
                                                 )
                                                {

                                                    ++index;
                                                }
                                                else
                                                {
                                                    goto error;
                                                }

                                                // some actions might depend on SourceDir param... I know this should be pulled out manually by 
                                                // user, but now with silent setup most environment  variabels are unknown... that's the idea behind silent 
                                                // setup anyway... so just think about it - if you use Microsoft Office you would like to 
                                                // set SourceDir parameter to the Office's .msi  file, and since Office setup name is odd 
                                                // and some parameter values are odd - WIWW must be able to resolve this parameter 
                                                // source without any user help. I hope that this applies to others as well...
                                                // An uninstall command needs ResolveSource at removal
                                                // too, so a row an install command added loses its
                                                // condition.
                                                if ((target.ToUpper() == "[SOURCEDIR]" || option.ToUpper().Contains("[SOURCEDIR]")) &&
                                                    !(resolveSource = ExecutePackageDatabaseQuery(resolveSource ? "UPDATE `InstallExecuteSequence` SET `Condition`='' WHERE `Action`='ResolveSource'" : "INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('ResolveSource','','850')"))
                                                    )
                                                {
                                                    // When no ResolveSource row exists yet, the first
                                                    // match inserts one with no condition. When an
                                                    // install command already added it, the match runs
                                                    // an UPDATE that clears its condition. Either result
                                                    // is stored in resolveSource, so every later match
                                                    // in this loop runs the UPDATE.
                                                    goto error;
                                                }
                                            }



                                            // Runs only when at least one reboot option is on.
                                            // REBOOTPROMPT is set to ReallySuppress first, then a
                                            // ScheduleReboot row at sequence 8100 gets a condition
                                            // matching the chosen options. With n install and m
                                            // uninstall commands, the last command sequence is
                                            // 7000 + 2n + 1 + 2m.
                                            if (m_params.b_InstallReboot || m_params.b_UnInstallReboot)
                                            {
                                                if (
                                                    ExecutePackageDatabaseQuery("INSERT INTO `Property` (`Property`,`Value`) VALUES ('REBOOTPROMPT','ReallySuppress')")
                                                    &&
                                                    ExecutePackageDatabaseQuery("UPDATE `Property` SET `Value`='ReallySuppress' WHERE `Property`='REBOOTPROMPT'")
                                                    )
                                                {
                                                    // Both options set: the row has no condition, so the
                                                    // reboot is scheduled on install and on removal
                                                    // alike.
                                                    if (m_params.b_InstallReboot && m_params.b_UnInstallReboot)
                                                    {
                                                        if (!ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('ScheduleReboot','','8100')"))
                                                        {
                                                            goto error;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Install only: the condition leaves out full
                                                        // removal.
                                                        if (m_params.b_InstallReboot)
                                                        {
                                                            if (!ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('ScheduleReboot','NOT (REMOVE = \"ALL\")','8100')"))
                                                            {
                                                                goto error;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Removal only: this test always holds here, because
                                                            // the outer check ensured at least one flag is set
                                                            // and the install flag is not.
                                                            if (m_params.b_UnInstallReboot)
                                                            {
                                                                if (!ExecutePackageDatabaseQuery("INSERT INTO `InstallExecuteSequence` (`Action`,`Condition`,`Sequence`) VALUES ('ScheduleReboot','REMOVE = \"ALL\"','8100')"))
                                                                {
                                                                    goto error;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A failed REBOOTPROMPT statement ends the build
                                                    // like any other failed statement.
                                                    goto error;
                                                }
                                            }

                                            // The limits are compared as strings, so only the
                                            // exact text "0" means no limit. Any other text, such
                                            // as "00", counts as a limit and is pasted into the
                                            // condition as it is.
                                            if (m_params.s_WindowsLimit != "0") // chekc if windows version limit is defined, 0 means: not defined...
                                            {

                                                // With a service pack limit, the launch condition
                                                // also requires ServicePackLevel to be at least that
                                                // value.
                                                if (m_params.s_ServicepackLimit != "0") // chekc if service pack limit is defined, 0 means: not defined... means that if service pack is defined -- the windows version must be defined as well
                                                {


                                                    // Enforced means this exact Windows version, so the
                                                    // condition uses = instead of >=. Both forms start
                                                    // with NOT VersionNT, so a system without that
                                                    // property passes. With a limit of 600, service pack
                                                    // 1 and no enforcement, the condition reads NOT
                                                    // VersionNT OR (VersionNT >= 600 AND
                                                    // ServicePackLevel >= 1).
                                                    if (m_params.b_WindowsVersionEnforced)
                                                    {
                                                        if (!ExecutePackageDatabaseQuery("INSERT INTO `LaunchCondition` (`Condition`,`Description`) VALUES ('NOT VersionNT OR (VersionNT = " + m_params.s_WindowsLimit + " AND ServicePackLevel >= " + m_params.s_ServicepackLimit + @")','This system does not meet installation requirements of this product. Required windows version: " + m_params.s_WindowsLimit + @" (this operating system only) and service pack: " + m_params.s_ServicepackLimit + @" or better. This Windows version: [VersionNT] and service pack:  [ServicePackLevel]')"))
                                                        {
                                                            goto error;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!ExecutePackageDatabaseQuery("INSERT INTO `LaunchCondition` (`Condition`,`Description`) VALUES ('NOT VersionNT OR (VersionNT >= " + m_params.s_WindowsLimit + " AND ServicePackLevel >= " + m_params.s_ServicepackLimit + @")','This system does not meet installation requirements of this product. Required windows version: " + m_params.s_WindowsLimit + @" (or later operating system) and service pack: " + m_params.s_ServicepackLimit + @" or better. This Windows version: [VersionNT] and service pack:  [ServicePackLevel]')"))
                                                        {
                                                            goto error;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // No service pack limit: the same two forms, exact
                                                    // or at least, without the ServicePackLevel test.
                                                    if (m_params.b_WindowsVersionEnforced)
                                                    {

                                                        if (!ExecutePackageDatabaseQuery("INSERT INTO `LaunchCondition` (`Condition`,`Description`) VALUES ('NOT VersionNT OR (VersionNT = " + m_params.s_WindowsLimit + @")','This system does not meet installation requirements of this product. Required windows version: " + m_params.s_WindowsLimit + @" (this operating system only). This Windows version: [VersionNT] and service pack:  [ServicePackLevel]')"))
                                                        {
                                                            goto error;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!ExecutePackageDatabaseQuery("INSERT INTO `LaunchCondition` (`Condition`,`Description`) VALUES ('NOT VersionNT OR (VersionNT >= " + m_params.s_WindowsLimit + @")','This system does not meet installation requirements of this product. Required windows version: " + m_params.s_WindowsLimit + @" (or later operating system). This Windows version: [VersionNT] and service pack:  [ServicePackLevel]')"))
                                                        {
                                                            goto error;
                                                        }
                                                    }
                                                }
                                            }


                                            // Reached only when every statement above returned
                                            // true; a goto skips this line.
                                            doFinish = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                }
            }
        // Every path lands here: full success, a false condition, or a goto from a command, reboot
        // or version step. That is why the two handles can be closed in one place below.
        error:

            // close stuff
            if (doFinish)
            {
            
                // On success the status box is rebuilt. It is cleared, then each SelectedText
                // assignment inserts at the caret, so the three parts appear in order with the
                // output file path in the middle.
                richTextBoxStatus.Clear();
                richTextBoxStatus.SelectedText = "The following Windows Installer file was created:";
                richTextBoxStatus.SelectedText = "\n\n" + m_params.s_FileName;
                richTextBoxStatus.SelectedText =
                    "\n\nWindows Installer Wrapper Wizard has finished creating your Windows Installer file.";
                labelStatus.Text = "To close this wizard, click Finish.";

                // Finish replaces the empty button set that SetActive chose.
                this.SetWizardButtons(WizardButtons.Finish);
            }
            else
            {
                // The status box is left as it is, holding the failing helper's report, and only
                // Back is offered so the settings can be changed and the page run again.
                labelStatus.Text = "Use the Back button to verify your settings and try again.";
                this.SetWizardButtons(WizardButtons.Back);
            }



            // The summary handle is closed before the database handle it was taken from.
            MsiInterop.MsiCloseHandle(MsiSummaryHandle);
            MsiInterop.MsiCloseHandle(MsiDBHandle);

            // Ends the wait cursor set in SetActive.
            Cursor = Cursors.Arrow;
        }




        #endregion

        #region "Msi Database Helper Functions"

        /// <summary>
        /// Copies the template package embedded in the assembly as WIWW.MSI.WIWW.Msi to
        /// m_params.s_FileName. The whole resource is read into one array of bin.Length bytes and
        /// written in one call. Any exception is reported in the status box and gives false. That
        /// includes the one raised when the resource is missing and the stream is null.
        /// </summary>
        private bool CreateMSIDatabaseFile()
        {
            System.IO.Stream bin = null;
            System.IO.BinaryReader bread;
            System.IO.FileStream fs = null;
            System.IO.BinaryWriter bwrite;
            Byte[] arrFileByte;
            Font f;
            Color c;

            try
            {
                bin = Assembly.GetExecutingAssembly().GetManifestResourceStream("WIWW.MSI.WIWW.Msi");
                bread = new System.IO.BinaryReader(bin);
                // FileMode.Create creates the file or truncates an existing one, so a package
                // built earlier at that path is replaced.
                fs = new System.IO.FileStream(m_params.s_FileName, System.IO.FileMode.Create);
                bwrite = new System.IO.BinaryWriter(fs);

                arrFileByte = new Byte[bin.Length];
                // Read file data from resource
                bin.Read(arrFileByte, 0, arrFileByte.Length);
                // Write file
                bwrite.Write(arrFileByte);
                // Close BinaryReader
                bread.Close();
                // Close BinaryWriter
                bwrite.Close();

                // The reader and writer were closed just above, which closes the streams they
                // wrap, so the file is complete and no longer held open when MsiOpenDatabase opens
                // it.
                return true;
            }
            catch (Exception e)
            {
                // The streams opened before the failure are closed, so the file is not held open.
                if (fs != null)
                {
                    fs.Close();
                }
                if (bin != null)
                {
                    bin.Close();
                }

                this.richTextBoxStatus.Clear();
                // The font and color at the caret are saved so each part can switch to bold or
                // dark red and back. The report reads: bold heading, bold error label, the message
                // in dark red, bold source label, the source in dark red.
                f = this.richTextBoxStatus.SelectionFont;
                c = this.richTextBoxStatus.SelectionColor;

                this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                   f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
                this.richTextBoxStatus.SelectedText += "An error occurred writing the Windows Installer file.";
                this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                    f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

                this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                   f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
                this.richTextBoxStatus.SelectedText += "\n\nError message:\n";
                this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                    f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

                this.richTextBoxStatus.SelectionColor = Color.DarkRed;
                this.richTextBoxStatus.SelectedText += e.Message;
                this.richTextBoxStatus.SelectionColor = c;

                this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                    f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
                this.richTextBoxStatus.SelectedText += "\n\nSource:\n";
                this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                    f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

                this.richTextBoxStatus.SelectionColor = Color.DarkRed;
                this.richTextBoxStatus.SelectedText += e.Source;
                this.richTextBoxStatus.SelectionColor = c;

                

            }

            // Reached only from the catch block, because the try block returns true.
            return (false);
        }


        /// <summary>
        /// Opens the copied file in transacted mode. Changes reach the file only through
        /// MsiDatabaseCommit, which ExecutePackageDatabaseQuery calls after each statement that
        /// runs.
        /// </summary>
        private bool OpenMSIDatabaseFile()
        {
            MsiError uiStatus;
            Font f;
            Color c;

            // On success MsiDBHandle holds the open database, which every later query and the
            // summary stream need, and nothing is written to the status box.
            if ((uiStatus = MsiInterop.MsiOpenDatabase(m_params.s_FileName, MsiDbPersistMode.Transact, out MsiDBHandle)) == MsiError.Success)
            {
                return true;
            }

            this.richTextBoxStatus.Clear();
            f = this.richTextBoxStatus.SelectionFont;
            c = this.richTextBoxStatus.SelectionColor;

            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "An error occurred opening the database file for data access.";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "\n\nError message:\n";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionColor = Color.DarkRed;

            // Three known codes get a fixed explanation; any other code reads as unknown.
            switch (uiStatus)
            {
                case MsiError.OpenFailed:
                    this.richTextBoxStatus.SelectedText += "The database could not be opened as requested (ERROR_OPEN_FAILED).";
                    break;
                case MsiError.InvalidParameter:
                    this.richTextBoxStatus.SelectedText += "One of the parameters was invalid (ERROR_INVALID_PARAMETER ).";
                    break;
                case MsiError.CreateFailed:
                    this.richTextBoxStatus.SelectedText += "The database could not be created (ERROR_CREATE_FAILED).";
                    break;
                default:
                    this.richTextBoxStatus.SelectedText += "Unknown error ocurred.";
                    break;

            }
            this.richTextBoxStatus.SelectionColor = c;

            return false;

        }


        /// <summary>
        /// Runs one SQL statement and then commits. The values fill the statement's ? markers in
        /// order. A statement that cannot be opened or run fails before the commit, and so does a
        /// failed commit. On failure, the query text is shown for diagnosis.
        /// </summary>
        private bool ExecutePackageDatabaseQuery(string strQuery, params string[] strValues)
        {
            IntPtr MsiViewHandle = System.IntPtr.Zero;
            IntPtr MsiRecordHandle = System.IntPtr.Zero;
            MsiError uiStatus;
            Font f;
            Color c;

            // A record is made only when values are given. With none, MsiRecordHandle stays zero
            // and the statement runs without parameters.
            if (strValues.Length > 0)
            {
                MsiRecordHandle = MsiInterop.MsiCreateRecord((uint)strValues.Length);
                for (uint i = 0; i < strValues.Length; i++)
                {
                    // Record fields for ? markers are numbered from 1, so value i goes to field i
                    // + 1. For the Media insert, the disk prompt fills field 1 and the product
                    // name fills field 2, matching the two markers left to right.
                    MsiInterop.MsiRecordSetString(MsiRecordHandle, i + 1, strValues[i]);
                }
            }

            // If the view cannot be opened, uiStatus keeps that error, and both execute and commit
            // are skipped.
            if ((uiStatus = MsiInterop.MsiDatabaseOpenView(this.MsiDBHandle, strQuery, out MsiViewHandle)) == MsiError.Success)
            {
                uiStatus = MsiInterop.MsiViewExecute(MsiViewHandle, MsiRecordHandle);
                // The view is closed right after execute, since the INSERT and UPDATE statements
                // sent here return no rows to fetch.
                MsiInterop.MsiCloseHandle(MsiViewHandle);
            }
            if (MsiRecordHandle != System.IntPtr.Zero)
            {
                MsiInterop.MsiCloseHandle(MsiRecordHandle);
            }

            // commit database...
            if (uiStatus == MsiError.Success)
            {
                // Because each successful statement is committed on its own, the statements before
                // a failure are already in the file when it is reported.
                uiStatus = MsiInterop.MsiDatabaseCommit(MsiDBHandle);
            }

            if (uiStatus == MsiError.Success)
            {
                return true;
            }

            // The heading says changes could not be written whichever step failed: opening the
            // view, executing it or committing. The switch names three codes, and the rest read as
            // unknown.
            this.richTextBoxStatus.Clear();
            f = this.richTextBoxStatus.SelectionFont;
            c = this.richTextBoxStatus.SelectionColor;

            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "An error occurred writing changes to the database";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "\n\nError message:\n";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionColor = Color.DarkRed;

            switch (uiStatus)
            {
                case MsiError.InvalidHandle:
                    this.richTextBoxStatus.SelectedText += "An invalid or inactive handle was supplied (ERROR_INVALID_HANDLE).";
                    break;
                case MsiError.InvalidHandleState:
                    this.richTextBoxStatus.SelectedText += "The handle is in an invalid state (ERROR_INVALID_HANDLE_STATE).";
                    break;
                case MsiError.FunctionFailed:
                    this.richTextBoxStatus.SelectedText += "The function failed (ERROR_FUNCTION_FAILED).";
                    break;
                default:
                    this.richTextBoxStatus.SelectedText += "Unknown error ocurred.";
                    break;

            }
            this.richTextBoxStatus.SelectedText += "\n\nQuery:\n" + strQuery;

            this.richTextBoxStatus.SelectionColor = c;
            return false;
        }


        private bool OpenMSISummaryInformationStream()
        {
            MsiError uiStatus;
            Font f;
            Color c;

            // The summary handle comes from the open database handle, so OpenMSIDatabaseFile must
            // succeed first. 100 is the update count, the most property changes this handle
            // allows, above the nine made in SetPostActive.
            if ((uiStatus = MsiInterop.MsiGetSummaryInformation(this.MsiDBHandle, "", 100, out MsiSummaryHandle)) == MsiError.Success)
            {
                return true;
            }

            this.richTextBoxStatus.Clear();
            f = this.richTextBoxStatus.SelectionFont;
            c = this.richTextBoxStatus.SelectionColor;


            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "An error occurred obtaining a handle to the _SummaryInformation stream for the installer database.";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "\n\nError message:\n";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionColor = Color.DarkRed;

            switch (uiStatus)
            {
                case MsiError.InvalidHandle:
                    this.richTextBoxStatus.SelectedText += "An invalid or inactive handle was supplied (ERROR_INVALID_HANDLE).";
                    break;
                case MsiError.InvalidParameter:
                    this.richTextBoxStatus.SelectedText += "An invalid parameter was passed to the function (ERROR_INVALID_PARAMETER ).";
                    break;
                case MsiError.InstallPackageInvalid:
                    this.richTextBoxStatus.SelectedText += "The installation package is invalid (ERROR_INSTALL_PACKAGE_INVALID).";
                    break;
                default:
                    this.richTextBoxStatus.SelectedText += "Unknown error ocurred.";
                    break;

            }
            this.richTextBoxStatus.SelectionColor = c;

            return false;
        }


        /// <summary>
        /// Sets one summary property. The numeric and FILETIME arguments are passed as zero, so an
        /// I2 property such as the code page is stored as 0, the neutral code page.
        /// </summary>
        private bool SetMSISummaryInformationProperty(SummaryInformationStreamProperty iProperty, VariantType uiDataType, string strValue)
        {

            MsiError uiStatus;
            FILETIME ftValue;
            Font f;
            Color c;

            // The FILETIME is zeroed because the call takes it by reference even for string
            // properties.
            ftValue.HighDateTime = ftValue.LowDateTime = 0;

            uiStatus = MsiInterop.MsiSummaryInfoSetProperty(
  this.MsiSummaryHandle, (uint)iProperty, uiDataType, 0, ref ftValue, strValue
  );

            if (uiStatus == MsiError.Success)
            {
                return true;
            }

            this.richTextBoxStatus.Clear();
            f = this.richTextBoxStatus.SelectionFont;
            c = this.richTextBoxStatus.SelectionColor;


            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "An error occurred setting a summary information property.";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
               f.FontFamily, f.Size, System.Drawing.FontStyle.Bold);
            this.richTextBoxStatus.SelectedText += "\n\nError message:\n";
            this.richTextBoxStatus.SelectionFont = new System.Drawing.Font(
                f.FontFamily, f.Size, System.Drawing.FontStyle.Regular);

            this.richTextBoxStatus.SelectionColor = Color.DarkRed;

            // Six codes get a fixed explanation; any other code reads as unknown.
            switch (uiStatus)
            {
                case MsiError.DatatypeMismatch:
                    this.richTextBoxStatus.SelectedText += "The data types were mismatched (ERROR_DATATYPE_MISMATCH).";
                    break;
                case MsiError.FunctionFailed:
                    this.richTextBoxStatus.SelectedText += "The function failed (ERROR_FUNCTION_FAILED).";
                    break;
                case MsiError.InvalidHandle:
                    this.richTextBoxStatus.SelectedText += "An invalid or inactive handle was supplied (ERROR_INVALID_HANDLE).";
                    break;
                case MsiError.InvalidParameter:
                    this.richTextBoxStatus.SelectedText += "An invalid parameter was passed to the function (ERROR_INVALID_PARAMETER).";
                    break;
                case MsiError.UnknownProperty:
                    this.richTextBoxStatus.SelectedText += "The summary information property is unknown (ERROR_UNKNOWN_PROPERTY).";
                    break;
                case MsiError.UnsupportedType:
                    this.richTextBoxStatus.SelectedText += "The type is unsupported (ERROR_UNSUPPORTED_TYPE).";
                    break;
                default:
                    this.richTextBoxStatus.SelectedText += "Unknown error ocurred.";
                    break;

            }

            // The report ends with the property, its data type and the value, so a failure among
            // the nine summary calls can be told apart.
            this.richTextBoxStatus.SelectedText += "\n\nPropert:\n" + iProperty.ToString() + "\nuiDataType:\n" + uiDataType.ToString() + "\nValue:\n" +  strValue;


            this.richTextBoxStatus.SelectionColor = c;

            return false;
        }


        #endregion

    }
}
