/*
 * Windows Forms user control whose constructor only builds its designer-defined child controls.
 */
using System.Windows.Forms;

namespace IDListMgr
{
    public partial class CCtrlIDDataInfoView : UserControl
    {
        public CCtrlIDDataInfoView()
        {
            InitializeComponent();
        }
    }
}
