/*
 * Renders the wrapper settings held in a shared MSIParameters object as formatted text in a rich
 * text box whenever the wizard page becomes active. The parameters object comes in through the
 * constructor and is only read here, so the summary shows whatever the earlier pages stored before
 * activation. Each activation clears the box and rebuilds it in a fixed order: file name, install
 * commands, uninstall commands, appearance flags and requirements, then metadata and language.
 * Each run of text is written through SelectedText at the caret, with SelectionFont and
 * SelectionBullet set first to style it.
 */
using System.Drawing;
using System.ComponentModel;
using Wizard.UI;
using System.Windows.Forms;  

namespace WIWW
{
	/// <summary>
	/// Summary page of the wrapper wizard.
	/// </summary>
	public class SummaryPage : Wizard.UI.InternalWizardPage
	{
		/// <summary>
		/// Shared settings object supplied by the caller; this page reads its fields but never
		/// assigns them.
		/// </summary>
		private MSIParameters myParams;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RichTextBox richTextBoxSummary;
		private System.ComponentModel.IContainer components = null;

		public SummaryPage(MSIParameters myParams)
		{
      this.myParams = myParams;
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.richTextBoxSummary = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// Banner
			// 
			this.Banner.Size = new System.Drawing.Size(495, 64);
			this.Banner.Subtitle = "";
			this.Banner.Title = "The wizard is ready to create your wrapper.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 296);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(204, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "To start creating your wrapper, click Next.";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(30, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(179, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Windows Installer wrapper to create:";
				// 
			//richTextBoxSummary
			// 
			this.richTextBoxSummary.BackColor = SystemColors.Control;
			this.richTextBoxSummary.Location = new System.Drawing.Point(33, 98);
			this.richTextBoxSummary.Name = "richTextBoxSummary";
			this.richTextBoxSummary.Size = new System.Drawing.Size(430, 184);
			this.richTextBoxSummary.TabIndex = 10;
			this.richTextBoxSummary.Text = "";
			// 
			// SummaryPage
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.richTextBoxSummary);
			this.Controls.Add(this.label1);
			this.Name = "SummaryPage";
			this.Size = new System.Drawing.Size(495, 320);
			this.SetActive += new CancelEventHandler(SummaryPage_SetActive);
			this.WizardNext += new WizardPageEventHandler(SummaryPage_WizardNext);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.richTextBoxSummary, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Runs on every activation, so going Back, changing settings and returning shows an
		/// up-to-date summary.
		/// </summary>
		private void SummaryPage_SetActive(object sender, CancelEventArgs e)
		{
			SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
			  presentSummary();
		}

		private void presentSummary()
		{
		
		
		  // Clearing first stops repeated activations from appending a second copy of the summary.
		  richTextBoxSummary.Clear();
		
		  // Font at the caret after clearing; its family and size are reused for every bold and
		  // regular run below, and only the style changes.
		  Font oldFont = richTextBoxSummary.SelectionFont;
		
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Bold);
		  // After a SelectedText assignment the selection is empty, so reading it returns an empty
		  // string and each += just inserts text at the caret.
		  richTextBoxSummary.SelectedText += "Filename:\n";
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Regular);
		  richTextBoxSummary.SelectedText += myParams.s_FileName;
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Bold);
		  richTextBoxSummary.SelectedText += "\n\nInstall commands:\n";
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Regular);
		 
		  // Counter for the "Command i of n" headings; it is reset to 1 before the uninstall list.
		  int i = 1;
		  foreach(ListViewItem item in myParams.lv_Install.Items)
		  {
			richTextBoxSummary.SelectionBullet = true;
			     
			// Only this heading line is bulleted; with three items the second reads "Command 2 of
			// 3".
			richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "Command " + i + " of " + myParams.lv_Install.Items.Count + "\n";
			i++;
			richTextBoxSummary.SelectionBullet = false;
			
			richTextBoxSummary.SelectedText += "Folder: ";
			// Item Text holds the folder, sub-item 1 the program and sub-item 2 the parameters;
			// every item needs all three, or the indexing below throws.
			richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + item.Text + " ";
			
			richTextBoxSummary.SelectedText += "\nProgram: ";
			richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + item.SubItems[1].Text + " ";
			
			richTextBoxSummary.SelectedText += "\nParameters: ";
			if(item.SubItems[2].Text.Length > 0)
			  richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + item.SubItems[2].Text + "\n";
			else
			  richTextBoxSummary.SelectedText += "<none>\n";
		  }
		  // No leading newline is needed: this follows the last parameters line, or the heading
		  // itself when the list is empty.
		  richTextBoxSummary.SelectedText += "Initiate reboot: ";
		  if(myParams.b_InstallReboot)
			  richTextBoxSummary.SelectedText += "Yes";
		  else
			  richTextBoxSummary.SelectedText += "No";



		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Bold);
		  richTextBoxSummary.SelectedText += "\n\nUnInstall commands:\n";
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Regular);
		 
		  i = 1;
		  // Same layout as the install loop, but it reads the uninstall list and its own reboot
		  // flag.
		  foreach(ListViewItem item in myParams.lv_UnInstall.Items)
		  {
			richTextBoxSummary.SelectionBullet = true;
			     
			richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "Command " + i + " of " + myParams.lv_UnInstall.Items.Count + "\n";
			i++;
			richTextBoxSummary.SelectionBullet = false;
			
			richTextBoxSummary.SelectedText += "Folder: ";
			richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + item.Text + " ";
			
			richTextBoxSummary.SelectedText += "\nProgram: ";
			richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + item.SubItems[1].Text + " ";
			
			richTextBoxSummary.SelectedText += "\nParameters: ";
			if(item.SubItems[2].Text.Length > 0)
				richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + item.SubItems[2].Text + "\n";
			else
				richTextBoxSummary.SelectedText += "<none>\n";
		  }		  
		  richTextBoxSummary.SelectedText += "Initiate reboot: ";
		  if(myParams.b_UnInstallReboot)
			richTextBoxSummary.SelectedText += "Yes";
		  else
			richTextBoxSummary.SelectedText += "No";

		  // Each flag below prints Yes or No from its boolean.
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Bold);
		  richTextBoxSummary.SelectedText += "\n\nProduct Appearance and Requirements:";
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Regular);
		 
		  richTextBoxSummary.SelectedText += "\nDisable functionality that modifies this product: ";
		  if(myParams.b_ARPNOMODIFY)
			  richTextBoxSummary.SelectedText += "Yes";
		  else
			  richTextBoxSummary.SelectedText += "No";
		  
		  richTextBoxSummary.SelectedText += "\nPrevent display in the Add or Remove Programs list: ";
		  if(myParams.b_ARPSYSTEMCOMPONENT)
			richTextBoxSummary.SelectedText += "Yes";
		  else
			richTextBoxSummary.SelectedText += "No";
		  
		  richTextBoxSummary.SelectedText += "\nDisable functionality that removes this product: ";
		  if(myParams.b_ARPNOREMOVE)
			richTextBoxSummary.SelectedText += "Yes";
		  else
			richTextBoxSummary.SelectedText += "No";
		  
		  richTextBoxSummary.SelectedText += "\nDisable the Repair button in the Programs wizard: ";
		  if(myParams.b_ARPNOREPAIR)
			 richTextBoxSummary.SelectedText += "Yes";
		  else
			 richTextBoxSummary.SelectedText += "No";

		  if(myParams.s_WindowsLimit != "0")
		    richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "\nWindows system requirements: " + myParams.s_WindowsLimit;
		  else
			 richTextBoxSummary.SelectedText += "\nWindows system requirement: <none>";
		  
		  // Same "0" rule for the service pack limit.
		  if(myParams.s_ServicepackLimit != "0")
		    richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "\nWindows service pack requirement: " + myParams.s_ServicepackLimit;
		  else
			richTextBoxSummary.SelectedText += "\nWindows service pack requirement: <none>";
		  
		  if(myParams.b_WindowsVersionEnforced)
			richTextBoxSummary.SelectedText += "\nWindows version enforced: Yes";
		  else
			richTextBoxSummary.SelectedText += "\nWindows version enforced: No";

		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Bold);
		  richTextBoxSummary.SelectedText += "\n\nPackage Meta Data and Language:\n";
		  richTextBoxSummary.SelectionFont = new Font(oldFont.FontFamily, oldFont.Size,FontStyle.Regular);
		  
		  // Name, version and locale print exactly as stored, with no substitute for empty values.
		  richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "Product name: " + myParams.s_ProductName;
		  richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "\nProduct version: " + myParams.s_ProductVersion;
		  richTextBoxSummary.SelectedText = richTextBoxSummary.SelectedText + "\nProduct language locale: " + myParams.s_ProductLCID;
		  
		  if(myParams.b_LanguageEnforced)
			richTextBoxSummary.SelectedText += "\nLanguage enforced: Yes";
		  else
			richTextBoxSummary.SelectedText += "\nLanguage enforced: No";

		
		
		
		}
		
		
		private void SummaryPage_WizardNext(object sender, WizardPageEventArgs e)
		{
		  
		}

    }


}
