/*
 * Shows one image file at a time, scaled to fit or at actual pixel size, and steps through,
 * deletes or sets as wallpaper the files in that image's folder. FileOpen loads a file into the
 * shared full-size bitmap and fileNameCurrent, then hands off to ZoomFit or ZoomActual, which
 * render a separate copy into the picture box. Next, previous, the slide show and both delete
 * paths list the folder again and find the current file in it by exact string match. Resize lays
 * out the button row again and refits the picture.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LightImageViewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shell file-operation values: FO_DELETE selects deletion, FOF_ALLOWUNDO sends deleted
        /// files to the Recycle Bin instead of removing them, and FOF_NOCONFIRMATION skips the
        /// shell's prompt.
        /// </summary>
        const int FO_DELETE = 3;
        const int FOF_ALLOWUNDO = 0x40;
        const int FOF_NOCONFIRMATION = 0x0010;
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)]
            public int wFunc;
            /// <summary>
            /// pFrom is a list of paths ended by an extra null character, so callers append one
            /// terminator themselves.
            /// </summary>
            public string pFrom;
            public string pTo;
            public short fFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

        /// <summary>
        /// SPI_SETDESKWALLPAPER sets the desktop wallpaper from a file path; the two flags write
        /// the choice to the user profile and broadcast the change.
        /// </summary>
        const int SPI_SETDESKWALLPAPER = 20;
        const int SPIF_UPDATEINIFILE = 0x01;
        const int SPIF_SENDWININICHANGE = 0x02;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SystemParametersInfo(
            int uAction, int uParam, string lpvParam, int fuWinIni);       


        /// <summary>
        /// Full-size decoded image that every zoom draws from; the picture box holds rendered
        /// copies, not this object, and disposing it releases the file it was loaded from.
        /// </summary>
        Bitmap bitmap;
        /// <summary>
        /// Full path of the shown file; next, previous and delete look for this exact string in a
        /// fresh folder listing.
        /// </summary>
        string fileNameCurrent;

        string initialFile;
        bool openWhenShown;
        /// <summary>
        /// Chooses how FileOpen renders a newly loaded file; most navigation resets it to false, so
        /// only the pattern delete keeps an actual-pixels view.
        /// </summary>
        bool isShowingActualPixels;
        /// <summary>
        /// True from mouse down to mouse up on the picture; while set, mouse moves scroll the
        /// panel.
        /// </summary>
        bool imagePanelIsGrabbed;
        int mouseXPrevious;
        int mouseYPrevious;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The file is loaded later, in Form1_Load, so the window can be sized around the picture.
        /// </summary>
        public Form1(string initialFile)
        {
            InitializeComponent();
            openWhenShown = true;
            this.initialFile = initialFile;
        }

        private void FileOpen(string filePath, bool expandWindow)
        {
            try
            {
                fileNameCurrent = filePath;
                FileInfo fi = new FileInfo(filePath);
                // A relative path, as from the command line, is made full, as the folder listing
                // that next and previous search holds it.
                fileNameCurrent = fi.FullName;
                Text = "Light Image Viewer - " + fi.Name;
                // The picture before is released, and its file with it, once the new one loads.
                Bitmap previous = bitmap;
                bitmap = new Bitmap(filePath);
                if (previous != null)
                    previous.Dispose();
                // Sizes the window around the picture, clamped to the primary screen's working
                // area; e.g. a 1000-pixel-wide image with 16 pixels of border on a 1920-wide area
                // gives 1016 and left (1920 - 1016) / 2 = 452.
                if (expandWindow)
                {
                    int left = 0;
                    int top = 0;
                    int formWidthExtra = Bounds.Width - ClientRectangle.Width;
                    int totalWidth = bitmap.Width + formWidthExtra;
                    if (totalWidth > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        totalWidth = Screen.PrimaryScreen.WorkingArea.Width;
                    }
                    else
                    {
                        left = (Screen.PrimaryScreen.WorkingArea.Width - totalWidth) / 2;
                    }
                    // The extra 40 pixels leave room for the button strip under the image panel;
                    // vertically the window is not centred, so top stays 0.
                    int formHeightExtra = Bounds.Height - ClientRectangle.Height + 40;
                    int totalHeight = bitmap.Height + formHeightExtra;
                    if (totalHeight > Screen.PrimaryScreen.WorkingArea.Height)
                    {
                        totalHeight = Screen.PrimaryScreen.WorkingArea.Height;
                        top = 0;
                    }
                    // When this changes the size, Resize is raised and its handler lays out the
                    // buttons and fits the picture, so this branch makes no zoom call of its own.
                    SetBounds(left, top, totalWidth, totalHeight);
                }
                else
                {
                    if (isShowingActualPixels == false)
                    {
                        ZoomFit();
                    }
                    else
                    {
                        ZoomActual();
                    }
                }
            }
            catch 
            { }
        }

        private void openFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image files (*.jpg)|*.jpg|All files (*.*)|*.*";
            DialogResult result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                isShowingActualPixels = false;
                FileOpen(ofd.FileName, false);
            }
        }

        /// <summary>
        /// Any resize, including one caused by FileOpen's expand branch, drops back to fit mode.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            isShowingActualPixels = false;
            int top, buttonCount, spaceBetween, buttonWidth, totalWidth, left;
            ImagePanelFitInWindow();
            top = this.ClientRectangle.Height - 32;
            buttonCount = 8;
            spaceBetween = 8;
            buttonWidth = 32;
            // Eight 32-pixel buttons with 8-pixel gaps take 8 * 32 + 7 * 8 = 312 pixels; in a
            // 643-wide client area the row starts at (643 - 312) / 2 = 165.
            totalWidth = buttonCount * buttonWidth + (buttonCount - 1) * spaceBetween;
            left = (ClientRectangle.Width - totalWidth) / 2;
            openFileButton.SetBounds(left, top, buttonWidth, openFileButton.Height);
            // Each button is placed right of the one before, so this order is the left-to-right
            // order on screen.
            previousFileButton.SetBounds(openFileButton.Right + spaceBetween, top, buttonWidth, nextFileButton.Height);
            nextFileButton.SetBounds(previousFileButton.Right + spaceBetween, top, buttonWidth, nextFileButton.Height);
            deleteButton.SetBounds(nextFileButton.Right + spaceBetween, top, buttonWidth, deleteButton.Height);
            deletePatternButton.SetBounds(deleteButton.Right + spaceBetween, top, buttonWidth, deleteButton.Height);
            startSlideShowButton.SetBounds(deletePatternButton.Right + spaceBetween, top, buttonWidth, startSlideShowButton.Height);
            stopSlideShowButton.SetBounds(startSlideShowButton.Right + spaceBetween, top, buttonWidth, stopSlideShowButton.Height);
            setWallpaperbutton.SetBounds(stopSlideShowButton.Right + spaceBetween, top, buttonWidth, setWallpaperbutton.Height);
            ZoomFit();
        }

        private void FileOpenFirst()
        {
            if (fileNameCurrent == null) return;
            FileInfo fi = new FileInfo(fileNameCurrent);
            string[] files = Directory.GetFiles(fi.DirectoryName);
            isShowingActualPixels = false;
            FileOpen(files[0], false);
        }

        private void FileOpenNext()
        {
            if (fileNameCurrent == null) return;
            FileInfo fi = new FileInfo(fileNameCurrent);
            string[] files = Directory.GetFiles(fi.DirectoryName);
            for (int i = 0; i < files.Length; i++)
            {
                // This is an ordinal, case-sensitive comparison; if the current path is not in the
                // listing, nothing is opened.
                if (fileNameCurrent == files[i])
                {
                    int index = i + 1;
                    // Past the last file the index wraps to 0, so the slide show loops through the
                    // folder.
                    if (index >= files.Length)
                        index = 0;
                    isShowingActualPixels = false;
                    FileOpen(files[index], false);
                    break;
                }
            }
        }

        private void FileOpenPrevious()
        {
            if (fileNameCurrent == null) return;
            FileInfo fi = new FileInfo(fileNameCurrent);
            string[] files = Directory.GetFiles(fi.DirectoryName);
            for (int i = 0; i < files.Length; i++)
            {
                if (fileNameCurrent == files[i])
                {
                    int index = i - 1;
                    // Before the first file the index wraps to the last one.
                    if (index < 0)
                        index = files.Length - 1;
                    isShowingActualPixels = false;
                    FileOpen(files[index], false);
                    break;
                }
            }
        }

        private void ImagePanelFitInWindow()
        {
            imagePanel.HorizontalScroll.Value = 0;
            imagePanel.VerticalScroll.Value = 0;
            // The panel fills the client area except a 40-pixel strip for the buttons; e.g. 643 by
            // 600 gives a 643 by 560 panel, and the picture box then takes the panel's client
            // area.
            Rectangle r = new Rectangle(ClientRectangle.Left, this.ClientRectangle.Top, ClientRectangle.Width, ClientRectangle.Height - 40);
            imagePanel.Bounds = r;
            imagePictureBox.Bounds = imagePanel.ClientRectangle;
        }

        private void nextFileButton_Click(object sender, EventArgs e)
        {
            FileOpenNext();
        }

        private void imagePictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (bitmap != null)
                ZoomActual();
        }

        /// <summary>
        /// Copies the bitmap at its own size and grows the picture box to match, so the
        /// auto-scrolling panel offers scroll bars when the image exceeds it and dragging pans it.
        /// </summary>
        private void ZoomActual()
        {
            Bitmap b = new Bitmap(bitmap.Width, bitmap.Height);
            Graphics g = Graphics.FromImage(b);
            g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
            Rectangle r = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            imagePictureBox.Bounds = r;
            imagePictureBox.Image = b;
            isShowingActualPixels = true;
        }

        private void ZoomFit()
        {
            ImagePanelFitInWindow();
            // A minimised window gives a zero-sized picture box, and a Bitmap cannot be created
            // with zero width or height, so nothing is redrawn then.
            if (bitmap != null && imagePictureBox.Width != 0 && imagePictureBox.Height != 0)
            {
                Bitmap b = new Bitmap(imagePictureBox.Width, imagePictureBox.Height);
                Graphics g = Graphics.FromImage(b);
                double bitmapProportion = (double)bitmap.Width / bitmap.Height;
                double imageProportion = (double)b.Width / b.Height;
                // Comparing width-to-height ratios picks the limiting side; e.g. an 800 by 600
                // image in a 400 by 400 box has 1.33 against 1.0, so width fills 400, height is
                // 400 * 600 / 800 = 300 and top is (400 - 300) / 2 = 50.
                if (bitmapProportion < imageProportion)
                {
                    int height = imagePictureBox.Height;
                    int width = height * bitmap.Width / bitmap.Height;
                    int left = (b.Width - width) / 2;
                    Rectangle r = new Rectangle(left, 0, width, imagePictureBox.Height);
                    g.DrawImage(bitmap, r, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                }
                else
                {
                    int width = imagePictureBox.Width;
                    int height = width * bitmap.Height / bitmap.Width;
                    int top = (b.Height - height) / 2;
                    Rectangle r = new Rectangle(0, top, imagePictureBox.Width, height);
                    g.DrawImage(bitmap, r, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                }
                g.Dispose();
                // The new image is assigned before the old one is disposed, so the picture box
                // never paints a disposed image.
                Image shown = imagePictureBox.Image;
                imagePictureBox.Image = b;
                if (shown != null)
                    shown.Dispose();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            toolTip.SetToolTip(openFileButton, "open image file");
            toolTip.SetToolTip(deleteButton, "delete file");
            toolTip.SetToolTip(deletePatternButton, "delete files");
            toolTip.SetToolTip(nextFileButton, "next file");
            toolTip.SetToolTip(openFileButton, "open image file");
            toolTip.SetToolTip(previousFileButton, "previous file");
            toolTip.SetToolTip(setWallpaperbutton, "set as desktop background");
            toolTip.SetToolTip(startSlideShowButton, "start slide show");
            toolTip.SetToolTip(stopSlideShowButton, "stop slide show");
            // With a start-up file the window is sized around the image instead of taking the
            // default 640 by 480 at (16, 16).
            if (openWhenShown == true)
            {
                FileOpen(initialFile, true);
                return;
            }
            SetBounds(16, 16, 640, 480);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (fileNameCurrent == null) return;
            // The path is kept because FileOpenNext replaces fileNameCurrent with the following
            // file.
            string s = fileNameCurrent;
            // Disposing first stops the bitmap holding the file open when the shell moves it.
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = null;
            // This runs before the shell call because the file must still be listed for
            // FileOpenNext to find its position.
            FileOpenNext();
            // The only file in its folder wraps round to itself and is loaded again.
            if (fileNameCurrent == s && bitmap != null)
            {
                bitmap.Dispose();
                bitmap = null;
            }
            GC.Collect();
            SendFileToRecycleBin(s);
        }

        /// <summary>
        /// Moves one file to the Recycle Bin without a prompt; the appended null plus the
        /// marshalled string's own terminator end the pFrom list.
        /// </summary>
        private void SendFileToRecycleBin(string fileName)
        {
            SHFILEOPSTRUCT s = new SHFILEOPSTRUCT();
            s.wFunc = FO_DELETE;
            s.fFlags = FOF_ALLOWUNDO | FOF_NOCONFIRMATION;
            s.pFrom = fileName + "\0";
            SHFileOperation(ref s);
        }

        private void startSlideShowButton_Click(object sender, EventArgs e)
        {
            slideShowTimer.Start();
        }

        private void slideShowTimer_Tick(object sender, EventArgs e)
        {
            FileOpenNext();
        }

        private void stopSlideShowButton_Click(object sender, EventArgs e)
        {
            slideShowTimer.Stop();
        }

        private void previousFileButton_Click(object sender, EventArgs e)
        {
            FileOpenPrevious();
        }

        private void deletePatternButton_Click(object sender, EventArgs e)
        {
            if (fileNameCurrent == null) return;
            FileInfo fi = new FileInfo(fileNameCurrent);
            // The dialog starts with the current file's full name, so accepting it unchanged
            // deletes that file and any whose name begins with it.
            DeletePattern dp = new DeletePattern(fi.Name);
            DialogResult result = dp.ShowDialog();
            if (result != DialogResult.OK) return;
            string pattern = dp.pattern;
            // An empty pattern would match every name, so it is refused.
            if (pattern == "") return;
            // The current picture is released first because its file may be among those deleted.
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = null;
            GC.Collect();
            string[] files = Directory.GetFiles(fi.DirectoryName);
            string fileNext = files[0];
            bool isNext = false;
            // fileNext becomes the first file after each deleted run; e.g. with a, b, c, d and b,
            // c matching, b sets isNext, c is taken then deleted, and d ends as fileNext; with no
            // match it stays files[0].
            for (int i = 0; i < files.Length; i++)
            {
                if (isNext == true)
                {
                    isNext = false;
                    fileNext = files[i];
                }
                fi = new FileInfo(files[i]);
                if (fi.Name.StartsWith(pattern))
                {
                    // Matches are removed with File.Delete, not sent to the Recycle Bin as the
                    // single-file delete does.
                    File.Delete(files[i]);
                    isNext = true;
                }
            }
            // A deleted run that ends the listing wraps round to the first file left.
            if (isNext == true)
                fileNext = Array.Find(files, File.Exists);
            // When no file is left Array.Find gives null, FileOpen stores it as the current name
            // and fails inside its try, so navigation does nothing until a file is opened;
            // isShowingActualPixels is not reset here.
            FileOpen(fileNext, false);
        }

        private void imagePictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Positions are in picture box coordinates and are stored so each move scrolls by the
            // change since the last event.
            mouseXPrevious = e.X;
            mouseYPrevious = e.Y;
            imagePanelIsGrabbed = true;
        }

        private void imagePictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (imagePanelIsGrabbed == true)
            {
                // A value outside the bar's range is skipped, but the stored position still
                // updates so the next move measures from here.
                int left = imagePanel.HorizontalScroll.Value + (e.X - mouseXPrevious);
                if (left >= imagePanel.HorizontalScroll.Minimum && left <= imagePanel.HorizontalScroll.Maximum)
                    imagePanel.HorizontalScroll.Value = left;
                mouseXPrevious = e.X;
                int top = imagePanel.VerticalScroll.Value + (e.Y - mouseYPrevious);
                if (top >= imagePanel.VerticalScroll.Minimum && top <= imagePanel.VerticalScroll.Maximum)
                    imagePanel.VerticalScroll.Value = top;
                mouseYPrevious = e.Y;
            }
        }

        private void imagePictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            imagePanelIsGrabbed = false;
        }

        private void setWallpaperbutton_Click(object sender, EventArgs e)
        {
            // The decoded image, not the file, is saved as BMP to a fixed path that the wallpaper
            // call then points to; a failed save shows its message and leaves the wallpaper
            // unchanged.
            if (bitmap == null) return;
            try
            {
                bitmap.Save(@"c:\wallpaper.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The two flags are separate bits, so adding them equals combining them with OR.
            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, @"c:\wallpaper.bmp", SPIF_UPDATEINIFILE + SPIF_SENDWININICHANGE);        

        }
    }
}
