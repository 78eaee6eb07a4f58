using System.Drawing;
using System.ComponentModel;
using Wizard.UI;

namespace WIWW
{
	/// <summary>
	/// A placeholder page with no controls of its own beyond the banner.
	/// </summary>
	public class MiddlePage : Wizard.UI.InternalWizardPage
	{
		private System.ComponentModel.IContainer components = null;

		public MiddlePage()
		{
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
			this.SuspendLayout();
			// 
			// Banner
			// 
			this.Banner.Size = new System.Drawing.Size(495, 64);
			this.Banner.Subtitle = "This is the middle page of the wizard.";
			this.Banner.Title = "Middle Page";
			// 
			// MiddlePage
			// 
			this.Name = "MiddlePage";
			this.Size = new System.Drawing.Size(495, 320);
			this.SetActive += new CancelEventHandler(MiddlePage_SetActive);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Back and Next are always enabled because this page has no input to check before moving
		/// on.
		/// </summary>
		private void MiddlePage_SetActive(object sender, CancelEventArgs e)
		{
			SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
		}
	}


}
