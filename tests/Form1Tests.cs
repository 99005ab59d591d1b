/*
 * Drives the viewer's main form in the real message loop and checks what a user sees: window
 * bounds, title, the fitted bitmap and button layout, folder stepping, slide show, deletion and
 * wallpaper. Each test builds pictures in a fresh temporary folder, starts a form through Start,
 * then acts with Click, Mouse or a queued dialog answer. Modal dialogs are answered by registering
 * WhenDialogShows or AnswerDeletePattern before the click that opens them, because the click does
 * not return until the dialog closes. Dispose closes the form, restores the working directory and
 * removes the folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LightImageViewer.Tests
{
    public class Form1Tests : IDisposable
    {
        const string Title = "Light Image Viewer - ";
        /// <summary>
        /// Unique per test because xUnit builds a new instance for each test, running the
        /// constructor before it and Dispose after.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "liv-" + Guid.NewGuid().ToString("N"));
        readonly string folder;
        /// <summary>
        /// Saved because some tests change the process-wide working directory, and Dispose must put
        /// it back.
        /// </summary>
        readonly string working = Environment.CurrentDirectory;
        Form1 form;

        public Form1Tests()
        {
            folder = Path.Combine(dir, "pictures");
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
            // Restored before the delete so the folder being removed is not the current directory.
            Environment.CurrentDirectory = working;
            Directory.Delete(dir, true);
        }

        string Picture(string name, int width, int height)
        {
            // Fills the picture red so later pixel checks can tell it from the fitted bitmap's
            // transparent margins.
            string path = Path.Combine(folder, name);
            using (Bitmap b = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(Color.Red);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Disposes any earlier form so a test can restart with new arguments and still hold only
        /// one; DoEvents lets the shown form finish its load and layout before assertions.
        /// </summary>
        void Start(Form1 started)
        {
            if (form != null)
                form.Dispose();
            form = started;
            form.Show();
            Application.DoEvents();
        }

        T Find<T>(string name) where T : Control
        {
            // Searches child controls too; indexing the result throws if no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        void Click(string button)
        {
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        void Mouse(string method, int x, int y)
        {
            // The protected mouse handlers of Control are invoked through reflection so the
            // picture box reacts as if a left-button event had arrived, without real input.
            MethodInfo m = typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            m.Invoke(Find<PictureBox>("imagePictureBox"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        // Runs the answer on the dialog that the next modal loop shows.
        static void WhenDialogShows(Action<Form> answer)
        {
            // Declared before assignment so the lambda can unsubscribe itself and answer only one
            // dialog, the first idle moment of the modal loop.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                // The most recently opened form is taken to be the dialog, since it opens after
                // the main form.
                answer(Application.OpenForms[Application.OpenForms.Count - 1]);
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// Passes the box's text to prefilled before overwriting it, so a test can check what the
        /// dialog offered.
        /// </summary>
        static void AnswerDeletePattern(string text, string button, Action<string> prefilled)
        {
            WhenDialogShows(dialog =>
            {
                TextBox box = (TextBox)dialog.Controls.Find("patternTextBox", true)[0];
                prefilled(box.Text);
                box.Text = text;
                ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
            });
        }

        static void Pump(int milliseconds, Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Stops at whichever comes first, the condition or the time limit; the sleep keeps the
            // loop from spinning while timers wait to fire.
            while (watch.ElapsedMilliseconds < milliseconds && !until())
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void StartWithPictureSizesWindowToItAndCentersItWhenItFits()
        {
            Start(new Form1(Picture("small.png", 300, 200)));
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int extraWidth = form.Width - form.ClientSize.Width;
            int extraHeight = form.Height - form.ClientSize.Height;
            Assert.Equal(Title + "small.png", form.Text);
            // Example: a 300×200 picture gives a client area of 300 by 240, the extra 40 rows
            // holding the buttons; the window sits at the top, centered across the working area's
            // width.
            Assert.Equal(new Rectangle((area.Width - 300 - extraWidth) / 2, 0, 300 + extraWidth, 200 + extraHeight + 40), form.Bounds);

            Start(new Form1(Picture("large.png", area.Width + 100, area.Height + 100)));
            // A picture larger than the working area makes the window fill the working area
            // exactly.
            Assert.Equal(new Rectangle(0, 0, area.Width, area.Height), form.Bounds);
        }

        [Fact]
        public void StartWithoutPictureUsesDefaultBounds()
        {
            Start(new Form1());
            Assert.Equal("Light Image Viewer", form.Text);
            Assert.Equal(new Rectangle(16, 16, 640, 480), form.Bounds);
        }

        [Fact]
        public void OpenButtonOpensThePictureChosenInTheDialog()
        {
            string path = Picture("chosen.png", 50, 40);
            Start(new Form1());
            WhenDialogShows(dialog =>
            {
                // Types the path into the dialog's editable combo box, which holds the file name,
                // then presses its accept button.
                foreach (Control c in dialog.Controls)
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Click("openFileButton");
            Assert.Equal(Title + "chosen.png", form.Text);
            Assert.NotNull(Find<PictureBox>("imagePictureBox").Image);
        }

        [Fact]
        public void NextAndPreviousWrapRoundTheFolderAndKeepThePictureOnANonPicture()
        {
            Picture("a.png", 30, 20);
            Picture("b.png", 20, 30);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");
            // The form is expected to step through the folder in this same listing order,
            // non-pictures included.
            string[] files = Directory.GetFiles(folder);
            // Started as from a command line in the picture's folder, with a relative path.
            Environment.CurrentDirectory = folder;
            // A bare file name checks that the folder is found from a relative path.
            Start(new Form1(Path.GetFileName(files[0])));
            PictureBox box = Find<PictureBox>("imagePictureBox");
            // With three files, i runs 1, 2, 3 and visits files[1], files[2], then files[0], so
            // the last step wraps; on the text file the title changes but the bitmap stays.
            for (int i = 1; i <= files.Length; i++)
            {
                Image before = box.Image;
                Click("nextFileButton");
                string file = files[i % files.Length];
                Assert.Equal(Title + Path.GetFileName(file), form.Text);
                if (file.EndsWith(".txt"))
                    Assert.Same(before, box.Image);
                else
                    Assert.NotSame(before, box.Image);
            }
            // From files[0], previous wraps to the last file.
            Click("previousFileButton");
            Assert.Equal(Title + Path.GetFileName(files[files.Length - 1]), form.Text);
        }

        [Fact]
        public void ResizeFitsThePictureKeepingItsShapeAndCentersTheButtons()
        {
            // A wide picture fills the width and is centered vertically; a tall one the reverse.
            foreach (bool wide in new[] { true, false })
            {
                Start(new Form1(wide ? Picture("wide.png", 400, 100) : Picture("tall.png", 100, 400)));
                form.ClientSize = new Size(600, 340);
                Application.DoEvents();
                Bitmap shown = (Bitmap)Find<PictureBox>("imagePictureBox").Image;
                // The client area of 600 by 340 leaves 300 rows for the picture above the 40-row
                // button strip.
                Assert.Equal(new Size(600, 300), shown.Size);
                // Wide 400×100 scales by 1.5 to 600×150, top (300−150)/2 = 75; tall 100×400 scales
                // by 0.75 to 75×300, left (600−75)/2 = 262 after truncation.
                Rectangle drawn = wide ? new Rectangle(0, 75, 600, 150) : new Rectangle(262, 0, 75, 300);
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(drawn.Left + 2, drawn.Top + 2).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(drawn.Right - 3, drawn.Bottom - 3).ToArgb());
                Point outside = wide ? new Point(300, drawn.Top - 3) : new Point(drawn.Left - 3, 150);
                Assert.Equal(0, shown.GetPixel(outside.X, outside.Y).A);
            }
            string[] buttons = { "openFileButton", "previousFileButton", "nextFileButton", "deleteButton",
                "deletePatternButton", "startSlideShowButton", "stopSlideShowButton", "setWallpaperbutton" };
            for (int i = 0; i < buttons.Length; i++)
            {
                Button button = Find<Button>(buttons[i]);
                // Eight 32-wide buttons every 40 pixels span 312, so the first starts at
                // (600−312)/2 = 144; the top 308 is 8 below the picture area.
                Assert.Equal(new Rectangle(144 + i * 40, 308, 32, button.Height), button.Bounds);
            }
        }

        [Fact]
        public void DoubleClickShowsActualPixelsAndDragPans()
        {
            Start(new Form1(Picture("big.png", 400, 300)));
            form.ClientSize = new Size(200, 240);
            Application.DoEvents();
            // A double-click switches to actual size, so the picture box grows to the full 400×300
            // inside the scrolling panel.
            Mouse("OnMouseDoubleClick", 10, 10);
            PictureBox box = Find<PictureBox>("imagePictureBox");
            Assert.Equal(new Rectangle(0, 0, 400, 300), box.Bounds);
            Assert.Equal(new Size(400, 300), box.Image.Size);
            Panel panel = Find<Panel>("imagePanel");
            Mouse("OnMouseDown", 10, 10);
            Mouse("OnMouseMove", 30, 25);
            // Dragging from (10,10) to (30,25) scrolls by the mouse's movement, 20 across and 15
            // down.
            Assert.Equal(20, panel.HorizontalScroll.Value);
            Assert.Equal(15, panel.VerticalScroll.Value);
            Mouse("OnMouseUp", 30, 25);
            // After the button is released, moving no longer pans.
            Mouse("OnMouseMove", 60, 60);
            Assert.Equal(20, panel.HorizontalScroll.Value);
        }

        [Fact]
        public void SlideShowStepsOnTheTimerUntilStopped()
        {
            Picture("a.png", 30, 20);
            Picture("b.png", 20, 30);
            string[] files = Directory.GetFiles(folder);
            Start(new Form1(files[0]));
            Click("startSlideShowButton");
            // Waits up to five seconds for the timer to advance to the second file.
            Pump(5000, () => form.Text == Title + Path.GetFileName(files[1]));
            Assert.Equal(Title + Path.GetFileName(files[1]), form.Text);
            Click("stopSlideShowButton");
            string stopped = form.Text;
            // Half a second with no change shows the timer no longer advances.
            Pump(500, () => false);
            Assert.Equal(stopped, form.Text);
        }

        [Fact]
        public void DeletePatternDeletesTheFilesBeginningWithThePrefixAndShowsTheOneAfter()
        {
            // Every name holds every prefix, so only a match at the start may delete.
            foreach (string name in new[] { "abc", "bca", "cab" })
            {
                Picture(name + "1.png", 30, 20);
                Picture(name + "2.png", 30, 20);
            }
            Start(new Form1(Directory.GetFiles(folder)[0]));
            // First a run inside the listing, which shows the file after it; then a run that ends
            // the listing, which wraps round to the first file left.
            foreach (bool endsListing in new[] { false, true })
            {
                string[] files = Directory.GetFiles(folder);
                string last = Path.GetFileName(files[files.Length - 1]);
                // If listed alphabetically, the first pass sees cab2 last and deletes "a", leaving
                // bca1 shown after abc2; the second sees cab2 last again and deletes "c", wrapping
                // to bca1.
                string prefix = endsListing ? last.Substring(0, 1) : (last[0] == 'a' ? "b" : "a");
                string[] left = Array.FindAll(files, f => !Path.GetFileName(f).StartsWith(prefix));
                // Otherwise the file expected next is the one after the last deleted file in the
                // listing.
                string after = endsListing ? left[0] : files[Array.FindLastIndex(files, f => !left.Contains(f)) + 1];
                string shown = form.Text;
                string prefilled = null;
                AnswerDeletePattern(prefix, "okButton", text => prefilled = text);
                Click("deletePatternButton");
                // The dialog is expected to be prefilled with the shown file's name.
                Assert.Equal(shown, Title + prefilled);
                // Sorted on both sides because the listing order is not part of the check.
                Assert.Equal(left.OrderBy(f => f), Directory.GetFiles(folder).OrderBy(f => f));
                Assert.Equal(Title + Path.GetFileName(after), form.Text);
            }
        }

        [Fact]
        public void DeletePatternWithEmptyTextOrCancelDeletesNothing()
        {
            string current = Picture("x1.png", 30, 20);
            Picture("x2.png", 30, 20);
            Start(new Form1(current));
            AnswerDeletePattern("x", "cancelButton", text => { });
            Click("deletePatternButton");
            AnswerDeletePattern("", "okButton", text => { });
            Click("deletePatternButton");
            Assert.Equal(2, Directory.GetFiles(folder).Length);
            // The shown picture is still there to fit after a resize.
            form.ClientSize = new Size(300, 300);
            // A 300×300 client area fits the picture into 300 by 260 above the button strip.
            Assert.Equal(new Size(300, 260), Find<PictureBox>("imagePictureBox").Image.Size);
        }

        [Fact]
        public void DeletePatternWithNoPictureShownOrNoneToFollowKeepsWorking()
        {
            string notes = Path.Combine(folder, "notes.txt");
            File.WriteAllText(notes, "not a picture");
            Picture("a.png", 30, 20);
            // Started on a file that is not a picture, so none is loaded.
            Start(new Form1(notes));
            AnswerDeletePattern("a", "okButton", text => { });
            Click("deletePatternButton");
            // The file after the deleted picture is not one; a resize must still work.
            Start(new Form1(Picture("b.png", 30, 20)));
            AnswerDeletePattern("b", "okButton", text => { });
            Click("deletePatternButton");
            // Both pictures are gone and only the text file is left and shown.
            Assert.Equal(new[] { notes }, Directory.GetFiles(folder));
            Assert.Equal(Title + "notes.txt", form.Text);
            form.ClientSize = new Size(300, 300);
        }

        [Fact]
        public void DeleteMovesTheShownFileToTheTrashAndShowsTheNext()
        {
            Picture("a.png", 30, 20);
            Picture("b.png", 20, 30);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");
            string[] files = Directory.GetFiles(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            // The picture deleted is the one listed before the non-picture, so no picture is
            // loaded after it; a resize must still work.
            int shown = (Array.FindIndex(files, f => f.EndsWith(".txt")) + files.Length - 1) % files.Length;
            Start(new Form1(files[shown]));
            Click("deleteButton");
            Assert.False(File.Exists(files[shown]));
            // Trash under XDG_DATA_HOME follows the freedesktop layout, with the moved file in
            // Trash/files.
            Assert.True(File.Exists(Path.Combine(dir, "Trash", "files", Path.GetFileName(files[shown]))));
            Assert.Equal(Title + "notes.txt", form.Text);
            form.ClientSize = new Size(300, 300);
        }

        [Fact]
        public void SetWallpaperSavesTheBitmapAndRecordsItAsTheWallpaper()
        {
            Environment.CurrentDirectory = dir;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            // Where a backslash is not a path separator, this name is an ordinary relative file
            // name, so Combine puts it in the temporary folder, which is also the working
            // directory.
            string saved = Path.Combine(dir, @"c:\wallpaper.bmp");
            string record = Path.Combine(dir, "wallpaper");
            // With no picture, and with a file that can't be written (a folder in its place),
            // no wallpaper is set; the failure to write is shown.
            Start(new Form1());
            Click("setWallpaperbutton");
            Start(new Form1(Picture("shown.png", 70, 50)));
            // A folder at the save path makes writing the bitmap fail.
            Directory.CreateDirectory(saved);
            Form failure = null;
            // Captures and closes the error dialog; the checks below confirm it appeared, is not
            // the main form, and no wallpaper was recorded.
            WhenDialogShows(dialog => { failure = dialog; dialog.Close(); });
            Click("setWallpaperbutton");
            Assert.NotNull(failure);
            Assert.NotSame(form, failure);
            Assert.False(File.Exists(record));
            // With the folder gone, the next click can write the file.
            Directory.Delete(saved);
            Click("setWallpaperbutton");
            using (Bitmap b = new Bitmap(saved))
            {
                Assert.Equal(ImageFormat.Bmp, b.RawFormat);
                Assert.Equal(new Size(70, 50), b.Size);
            }
            // The record file holds the saved bitmap's path, trimmed of any line ending.
            Assert.Equal(saved, File.ReadAllText(record).Trim());
        }
    }
}
