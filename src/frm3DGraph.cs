/*
 * MDI child that fills its whole client area with the WPF Graph3D control through an ElementHost.
 * On closing it hands itself to the parent frmMain's ShowMainPanelAfterLastChild.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace _3dInv
{
    public class frm3DGraph : Form
    {
        private ElementHost elementHost;
        private Graph3D graph3D;
        private System.ComponentModel.IContainer components = null;

        public frm3DGraph()
        {
            InitializeComponent();
        }

        private frmMain GetFrmParent()
        {
            // The cast assumes the form was shown as an MDI child of frmMain; otherwise the close
            // handler fails.
            return (frmMain)this.MdiParent;
        }

        private void frm3DGraph_FormClosed(object sender, FormClosedEventArgs e)
        {
            // View 3D Graph stays disabled until another results file is loaded.
            GetFrmParent().ShowMainPanelAfterLastChild(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.graph3D = new Graph3D();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = this.graph3D;
            // 
            // frm3DGraph
            // 
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.elementHost);
            this.Name = "frm3DGraph";
            this.Text = "3D Graph";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm3DGraph_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
