// Stands in for DevExpress.XtraTabbedMdi, which no package registry here serves: it shows each MDI
// child of its parent maximized in the parent's client area.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form mdiParent;

        public XtraTabbedMdiManager(IContainer container)
        {
            container.Add(this);
        }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                mdiParent = value;
                mdiParent.MdiChildActivate += MdiParent_MdiChildActivate;
            }
        }

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            Form child = mdiParent.ActiveMdiChild;
            if (child != null && child.WindowState != FormWindowState.Maximized)
                child.WindowState = FormWindowState.Maximized;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
