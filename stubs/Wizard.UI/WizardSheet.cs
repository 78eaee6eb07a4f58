// Stand-in for the wizard framework: the form that holds the pages and the wizard's buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// Shows its Pages one at a time, starting with the first. Next and Back raise WizardNext or
    /// WizardBack on the page being left and then show the next or previous page; Finish and
    /// Cancel close the form.
    /// </summary>
    public class WizardSheet : Form
    {
        private Panel pagePanel;
        private Button backButton;
        private Button nextButton;
        private Button finishButton;
        private Button cancelButton;
        private List<WizardPage> pages = new List<WizardPage>();
        private int pageIndex = -1;
        private bool shown;

        public WizardSheet()
        {
            InitializeComponent();
        }

        //----------

        private void InitializeComponent()
        {
            this.pagePanel = new Panel();
            this.backButton = new Button();
            this.nextButton = new Button();
            this.finishButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            //
            // pagePanel
            //
            this.pagePanel.Location = new Point(0, 0);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new Size(495, 320);
            //
            // backButton
            //
            this.backButton.Location = new Point(167, 330);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(75, 23);
            this.backButton.Text = "< &Back";
            this.backButton.Click += new EventHandler(this.backButton_Click);
            //
            // nextButton
            //
            this.nextButton.Location = new Point(242, 330);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(75, 23);
            this.nextButton.Text = "&Next >";
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            //
            // finishButton
            //
            this.finishButton.Location = new Point(327, 330);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new Size(75, 23);
            this.finishButton.Text = "&Finish";
            this.finishButton.Click += new EventHandler(this.finishButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.Location = new Point(410, 330);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            //
            // WizardSheet
            //
            this.ClientSize = new Size(495, 363);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "WizardSheet";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        //----------

        public IList<WizardPage> Pages
        {
            get { return this.pages; }
        }

        //----------

        public void SetWizardButtons(WizardButtons buttons)
        {
            // The first page has no page before it and the last none after it.
            this.backButton.Enabled = (buttons & WizardButtons.Back) != 0 && this.pageIndex > 0;
            this.nextButton.Enabled = (buttons & WizardButtons.Next) != 0 && this.pageIndex < this.pages.Count - 1;
            this.finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
        }

        //----------

        private void ActivatePage(int index)
        {
            if (this.pageIndex >= 0)
            {
                this.pagePanel.Controls.Remove(this.pages[this.pageIndex]);
            }
            this.pageIndex = index;
            WizardPage page = this.pages[index];
            page.Location = new Point(0, 0);
            this.pagePanel.Controls.Add(page);
            page.OnSetActive(new CancelEventArgs());
            if (this.shown)
            {
                this.Update();
                page.OnSetPostActive(new CancelEventArgs());
            }
        }

        //----------

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.pages.Count > 0)
            {
                this.ActivatePage(0);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.shown = true;
            if (this.pageIndex >= 0)
            {
                this.pages[this.pageIndex].OnSetPostActive(new CancelEventArgs());
            }
        }

        //----------

        private void nextButton_Click(object sender, EventArgs e)
        {
            this.pages[this.pageIndex].OnWizardNext(new WizardPageEventArgs());
            this.ActivatePage(this.pageIndex + 1);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            this.pages[this.pageIndex].OnWizardBack(new WizardPageEventArgs());
            this.ActivatePage(this.pageIndex - 1);
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
