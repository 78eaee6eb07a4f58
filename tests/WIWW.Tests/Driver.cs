using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Wizard.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WIWW.Tests
{
    /// <summary>
    /// Drives a wizard as a user would: its buttons, the page on show and the dialogs it opens.
    /// </summary>
    static class Driver
    {
        public static T Show<T>(T sheet) where T : Form
        {
            sheet.Show();
            Application.DoEvents();
            return sheet;
        }

        public static WizardSheet Sheet(params WizardPage[] pages)
        {
            WizardSheet sheet = new WizardSheet();
            foreach (WizardPage page in pages)
            {
                sheet.Pages.Add(page);
            }
            return Show(sheet);
        }

        public static void Next(Form sheet)
        {
            SheetButton(sheet, "nextButton").PerformClick();
        }

        public static Button SheetButton(Form sheet, string name)
        {
            return (Button)sheet.Controls.Find(name, true)[0];
        }

        public static WizardPage Page(Form sheet)
        {
            return (WizardPage)sheet.Controls.Find("pagePanel", true)[0].Controls[0];
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Click(object owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Adds a command through the page's Add button and its dialog; a null property stands
        /// for [SourceDir].
        /// </summary>
        public static void AddCommand(WizardPage page, string property, string program, string parameters)
        {
            Answer<AddCommand>(() => Click(page, "buttonAdd"), dialog =>
            {
                if (property == null)
                {
                    dialog.checkBoxSourceDir.Checked = true;
                }
                else
                {
                    dialog.comboBoxProperties.SelectedItem = property;
                }
                dialog.textBoxProgram.Text = program;
                dialog.textBoxParams.Text = parameters;
                Click(dialog, "buttonOK");
            });
        }

        /// <summary>
        /// Runs answer on the first modal form of type T that opens while click runs, and returns
        /// whether one opened (1) or not (0).
        /// </summary>
        public static int Answer<T>(Action click, Action<T> answer) where T : Form
        {
            int opened = 0;
            ExceptionDispatchInfo failure = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Modal && opened == 0)
                    {
                        opened++;
                        try
                        {
                            answer((T)form);
                        }
                        catch (Exception e)
                        {
                            // Closed, so that the failure ends the test instead of the dialog waiting.
                            failure = ExceptionDispatchInfo.Capture(e);
                            form.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                click();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                failure.Throw();
            }
            return opened;
        }
    }
}
