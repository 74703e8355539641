/*
 * Shows an item's picture: bytes stored in the database when the picture is included, otherwise
 * the image file named by the item's data.
 */
using System.IO;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// 項目の画像を表示する（取り込み済みならDBから、それ以外はファイルから）
    /// </summary>
    public partial class CFrmPicShow : Form
    {
        public CFrmPicShow(CIDDataMgr IDDataMgr, CPicMgr PicMgr, CIDItem IDItem)
        {
            InitializeComponent();

            if (IDItem.isPicInclude())
            {
                // Reading needs the database path, its password and the picture number; a null
                // result leaves the box empty.
                byte[] bytPic = CPicMgr.GetPicRawDataFromDB(IDDataMgr.GetDBFullPath(), IDDataMgr.getPass(), IDItem.getPicNo());
                if (bytPic != null)
                {
                    // The MemoryStream is not disposed here; Image.FromStream needs its stream for
                    // as long as the image lives.
                    picboxPic.Image = System.Drawing.Image.FromStream(new MemoryStream(bytPic));
                }
            }
            else if (File.Exists(IDItem.getData()))
            {
                // The file path is added to the title; when the file does not exist, nothing is
                // shown.
                picboxPic.Image = CPicData.GetImageFromPath(IDItem.getData());
                Text += " - " + IDItem.getData();
            }
        }
    }
}
