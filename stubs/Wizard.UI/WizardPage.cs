// Stand-in for the wizard framework: the page base class, its button flags and its events.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard.UI
{
    [Flags]
    public enum WizardButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4
    }

    public class WizardPageEventArgs : EventArgs
    {
    }

    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

    /// <summary>
    /// One page of a WizardSheet. The sheet raises SetActive when it shows the page,
    /// SetPostActive once the page is on screen, and WizardNext or WizardBack when the page is
    /// left through those buttons.
    /// </summary>
    public class WizardPage : UserControl
    {
        public event CancelEventHandler SetActive;
        public event CancelEventHandler SetPostActive;
        public event WizardPageEventHandler WizardNext;
        public event WizardPageEventHandler WizardBack;

        //----------

        protected void SetWizardButtons(WizardButtons buttons)
        {
            WizardSheet sheet = this.FindForm() as WizardSheet;
            if (sheet != null)
            {
                sheet.SetWizardButtons(buttons);
            }
        }

        //----------

        internal void OnSetActive(CancelEventArgs e)
        {
            if (this.SetActive != null)
            {
                this.SetActive(this, e);
            }
        }

        internal void OnSetPostActive(CancelEventArgs e)
        {
            if (this.SetPostActive != null)
            {
                this.SetPostActive(this, e);
            }
        }

        internal void OnWizardNext(WizardPageEventArgs e)
        {
            if (this.WizardNext != null)
            {
                this.WizardNext(this, e);
            }
        }

        internal void OnWizardBack(WizardPageEventArgs e)
        {
            if (this.WizardBack != null)
            {
                this.WizardBack(this, e);
            }
        }
    }
}
