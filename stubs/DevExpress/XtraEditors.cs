// Stands in for DevExpress.XtraEditors, which no package registry here serves: the panel, button
// and repository item that 3dInv uses, on plain WinForms controls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// A button that does not take the focus leaves the focused box unvalidated when clicked.
        /// </summary>
        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component
    {
        public string Name { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem, ISupportInitialize
    {
        public int Step { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
