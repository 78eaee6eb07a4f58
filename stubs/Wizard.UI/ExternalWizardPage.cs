// Stand-in for the wizard framework: a page with a picture panel at its left.
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class ExternalWizardPage : WizardPage
    {
        private Panel sidebar;

        public ExternalWizardPage()
        {
            this.sidebar = new Panel();
            this.sidebar.Location = new Point(0, 0);
            this.sidebar.Name = "Sidebar";
            this.sidebar.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.sidebar);
        }

        public Panel Sidebar
        {
            get { return this.sidebar; }
        }
    }
}
