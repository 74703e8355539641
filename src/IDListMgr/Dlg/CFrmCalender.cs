/*
 * Date picker that changes only the day of a date-time string: the day comes from the calendar,
 * the time of day from the parsed input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IDListMgr
{
    /// <summary>
    /// カレンダーから日付を選ぶ（時刻はそのまま）
    /// </summary>
    public partial class CFrmCalender : Form
    {
        private const string DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";

        private DateTime m_dtDate;

        public CFrmCalender(ref string strDate)
        {
            InitializeComponent();
            // DateTime.Parse throws FormatException if the incoming string cannot be parsed.
            m_dtDate = DateTime.Parse(strDate);
            calDate.SetDate(m_dtDate);

            // Monoは既定のフォントだと日付が描かれないので大きさを指定し、カレンダーに合わせてボタンを置く
            calDate.Font = new Font(Font.FontFamily, 11F);
            btnCancel.Location = new Point(calDate.Right - btnCancel.Width, calDate.Bottom + 8);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, btnCancel.Top);
            ClientSize = new Size(calDate.Right + 9, btnCancel.Bottom + 9);
        }

        /// <summary>
        /// 選んだ日付（yyyy/MM/dd HH:mm:ss、時刻は元のまま）
        /// </summary>
        public string GetDate()
        {
            // Selected day at midnight plus the original time of day, so an input time of 13:45:10
            // stays 13:45:10 on the new day; the '/' and ':' in the format are replaced by the
            // current culture's separators.
            return (calDate.SelectionStart.Date + m_dtDate.TimeOfDay).ToString(DATE_FORMAT);
        }
    }
}
