/*
 * Checks the main form in-process: its start-up menu and status, that Insert Data opens a single
 * input form with its default choices and hides the main panel, and that Exit disposes the form.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _3dInv.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ProgramStartsWithItsMenuAndStatus()
        {
            frmMain main = Gui.StartMain();
            try
            {
                Assert.Equal("System started", Gui.Status(main));
                Assert.Equal(new[] { "Insert Data", "Load Data", "Load Inverse Results file", "Exit" },
                    Gui.MenuItem(main, "Application").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Disabled at start; a finished run enables it, as the inversion test checks.
                Assert.False(Gui.MenuItem(main, "View 3D Graph").Enabled);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void InsertDataOpensOneInputFormWithItsDefaults()
        {
            frmMain main = Gui.StartMain();
            try
            {
                Gui.ClickMenu(main, "Application", "Insert Data");
                frmInput input = (frmInput)main.MdiChildren.Single(f => f is frmInput);
                Assert.Equal("Rho (Ohm-m)", input.comboBoxDT.Text);
                Assert.Equal("Gauss-Newton", input.comboBoxInversionType.Text);
                Assert.Equal("Auto", input.comboBoxParameters.Text);
                Assert.Equal("Inserting data", Gui.Status(main));
                Assert.False(main.MainPanel.Visible);

                // Another child in front; a second click brings the same input form forward.
                Form other = new Form();
                other.MdiParent = main;
                other.Show();
                Application.DoEvents();
                Gui.ClickMenu(main, "Application", "Insert Data");
                // No second input form is created; the existing one is activated.
                Assert.Same(input, main.MdiChildren.Single(f => f is frmInput));
                Assert.Same(input, main.ActiveMdiChild);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ExitClosesTheMainForm()
        {
            frmMain main = Gui.StartMain();
            Gui.ClickMenu(main, "Application", "Exit");
            // No try/finally here, since Exit itself closes the form.
            Assert.True(main.IsDisposed);
        }
    }
}
