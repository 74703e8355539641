using System.Windows.Forms;

namespace IDListMgr.ExtCtrl
{
    /* メイン画面の項目パネル */
    public class CExtPanel : Panel
    {
    }
}
