/*
 * Has only designer setup; the caller reads the user's choice from the dialog result.
 */
using System.Windows.Forms;

namespace IDListMgr
{
    /// <summary>
    /// 取り込み済みの画像・ファイルの扱いを確認する
    /// Yes:ファイルに保存してから置換、OK:破棄して置換、Cancel:そのまま
    /// </summary>
    public partial class CFrmConfirmPicProc : Form
    {
        public CFrmConfirmPicProc()
        {
            InitializeComponent();
        }
    }
}
