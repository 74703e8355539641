/*
 * Drops each typed non-control character that does not match the ValidStr regex; with ValidStr
 * null or empty, every key passes, and only key presses are checked.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IDListMgr.ExtCtrl
{
    /* 入力できる文字を ValidStr (正規表現) で決めるテキストボックス */
    public class CExtValidTextBox : TextBox
    {
        // 入力できる文字の正規表現
        public string ValidStr { get; set; }

        /// <summary>
        /// The pattern is tested against a one-character string: with "[0-9]", '5' passes and 'a'
        /// is dropped, while Backspace always passes.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!string.IsNullOrEmpty(ValidStr) && !char.IsControl(e.KeyChar)
                && !Regex.IsMatch(e.KeyChar.ToString(), ValidStr))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
