/*
 * Maintains a folder named icon beside the entry assembly as a set of 48x48 PNG images and shows
 * them in a large-icon list. Choosing files in the open dialog converts each one to a 48x48 PNG in
 * that folder, and the list is then rebuilt from the folder. The right-click menu deletes the PNG
 * behind the selected item and rebuilds the list again. Each list item's text is the PNG file name
 * without its extension, and the delete step relies on that text to find the file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Drawing.Imaging;

namespace IDListMgr
{
    public partial class CFrmMgrIcon : Form
    {
        /// <summary>
        /// Both the stored PNG files and the list images use this 48x48 size.
        /// </summary>
        const int ICON_SIZE_WIDTH = 48;
        const int ICON_SIZE_HEIGHT = 48;

        public CFrmMgrIcon()
        {
            InitializeComponent();
        }

        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            ofdIcon.CheckFileExists = true;
            ofdIcon.CheckPathExists = true;
            ofdIcon.Filter = "PNG(*.png)|*.png" + 
                            "|JPEG(*.jpg,*.jpeg)|*.jpg;*.jpeg" +
                            "|GIF(*.gif)|*.gif" +
                            "|BMP(*.bmp)|*.bmp" +
                            "|アイコン(*.ico)|*.ico" +
                            "|全種類(*.*)|*.*";

            string strRootPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // The dialog opens in the same icon folder that the converted files are written to.
            ofdIcon.InitialDirectory = System.IO.Path.Combine(strRootPath, "icon");

            if (ofdIcon.ShowDialog() ==  DialogResult.OK)
            {
                foreach (string strFileName in ofdIcon.FileNames)
                {
                    ConvertSaveIcon(strFileName);
                }
                SetIconToDlg();
            }
        }

        private void ConvertSaveIcon(string strIconPath)
        {
            Image imgIconSrc = Image.FromFile(strIconPath);
            System.Drawing.Imaging.ImageCodecInfo pngCodec = null;
            // Searches the installed GDI+ encoders for the PNG one; if none is found, nothing is
            // saved for this file.
            foreach (System.Drawing.Imaging.ImageCodecInfo icf in System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders())
            {
                if (icf.FormatID.Equals(System.Drawing.Imaging.ImageFormat.Png.Guid))
                {
                    pngCodec = icf;
                    break;
                }
            }
            string strRootPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string strFileName = System.IO.Path.GetFileName(strIconPath);

            if (pngCodec != null)
            {
                System.Drawing.Imaging.EncoderParameter ep = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                System.Drawing.Imaging.EncoderParameters eps = new System.Drawing.Imaging.EncoderParameters(1);
                eps.Param[0] = ep;
                // Only the extension changes: photo.jpg is written as icon\photo.png, replacing
                // any file of that name.
                string strNewFileName = System.IO.Path.ChangeExtension(strFileName, "png");
                Bitmap imgIconDest = new Bitmap(imgIconSrc, new Size(ICON_SIZE_WIDTH, ICON_SIZE_HEIGHT));
                // The source is released before saving because Image.FromFile keeps its file
                // locked; choosing a PNG already in the icon folder would otherwise mean
                // overwriting a locked file.
                imgIconSrc.Dispose();
                imgIconDest.Save(System.IO.Path.Combine(strRootPath, "icon", strNewFileName), pngCodec, eps);
                imgIconDest.Dispose();
            }
        }
        private void CFrmMgrIcon_Load(object sender, EventArgs e)
        {
            SetIconToDlg();
        }

        private void SetIconToDlg()
        {
            // The old images and items are cleared because the whole list is rebuilt from the
            // folder on every call.
            if (lsvIcon.LargeImageList != null)
            {
                lsvIcon.LargeImageList.Images.Clear();
            }

            lsvIcon.Items.Clear();

            string[] lstIconPath;

            string strIconDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "icon");
            // Creates the folder when it is missing so that GetFiles does not throw on first use;
            // it does nothing if the folder already exists.
            System.IO.Directory.CreateDirectory(strIconDir);
            lstIconPath = System.IO.Directory.GetFiles(strIconDir, "*.png");
            ImageList lstIconImg = new ImageList();
            lsvIcon.LargeImageList = lstIconImg;
            lstIconImg.ImageSize = new Size(ICON_SIZE_WIDTH,ICON_SIZE_HEIGHT);
            foreach (string strIconPath in lstIconPath)
            {
                string strKey = System.IO.Path.GetFileNameWithoutExtension(strIconPath);
                // The loaded image is copied into a new Bitmap and disposed at once, so no PNG
                // stays locked and the delete step can remove it later.
                using (Image imgSrc = Image.FromFile(strIconPath))
                {
                    Bitmap imgIcon = new Bitmap(imgSrc, new Size(ICON_SIZE_WIDTH, ICON_SIZE_HEIGHT));
                    lstIconImg.Images.Add(strKey, imgIcon);
                }
                // The file name without extension serves as both the item text and the image key.
                lsvIcon.Items.Add(strKey, strKey);
            }
        }

        private void stripmnuDelete_Click(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so at most one item is handled.
            if (lsvIcon.SelectedItems.Count > 0)
            {
                string strRootPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                foreach (ListViewItem lsvItem in lsvIcon.SelectedItems)
                {
                    // Rebuilds the path from the item text, the reverse of the key set in
                    // SetIconToDlg: item foo maps to icon\foo.png.
                    string strFilePath = System.IO.Path.Combine(strRootPath, "icon", lsvItem.Text + ".png");
                    if (System.IO.File.Exists(strFilePath))
                    {
                        System.IO.File.Delete(strFilePath);
                        SetIconToDlg();
                    }
                }
            }
        }

        private void lsvIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Opens the context menu at the click point, given in list coordinates.
                contmnuRight.Show(lsvIcon, e.X, e.Y);
            }
        }
    }
}
