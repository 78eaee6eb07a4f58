// Stand-in for the wizard framework: a page with a banner at its top.
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// The white strip at the top of an inner page: a bold title over a subtitle.
    /// </summary>
    public class WizardBanner : Panel
    {
        private Label labelTitle;
        private Label labelSubtitle;

        public WizardBanner()
        {
            this.labelTitle = new Label();
            this.labelSubtitle = new Label();
            this.BackColor = Color.White;
            this.labelTitle.Location = new Point(16, 12);
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.labelSubtitle.Location = new Point(32, 34);
            this.labelSubtitle.AutoSize = true;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelSubtitle);
        }

        public string Title
        {
            get { return this.labelTitle.Text; }
            set { this.labelTitle.Text = value; }
        }

        public string Subtitle
        {
            get { return this.labelSubtitle.Text; }
            set { this.labelSubtitle.Text = value; }
        }
    }

    //----------

    public class InternalWizardPage : WizardPage
    {
        private WizardBanner banner;

        public InternalWizardPage()
        {
            this.banner = new WizardBanner();
            this.banner.Location = new Point(0, 0);
            this.banner.Name = "Banner";
            this.Controls.Add(this.banner);
        }

        public WizardBanner Banner
        {
            get { return this.banner; }
        }
    }
}
