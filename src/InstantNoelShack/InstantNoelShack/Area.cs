/*
 * Lets the user drag a rectangle over a frozen screenshot of the primary screen, then saves that
 * region as an image file and uploads it to NoelShack. On load, the form captures the screen into
 * its picture box and is shown maximized and borderless. Mouse handlers on the picture box track
 * the selection in the shared select fields, driven by the start flag. A second click ends the
 * selection and calls UploadToNS, which crops and saves the region, uploads it, shows and copies
 * the returned link, logs it to a history file and closes the form.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Threading;

namespace InstantNoelShack
{
    public partial class Area : Form
    {
        /// <summary>
        /// True between the first left click, which sets the anchor, and the second click, which
        /// ends the selection.
        /// </summary>
        bool start = false;
        int selectX;
        int selectY;
        int selectWidth;
        int selectHeight;
        public Pen selectPen;

        public Area()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form is hidden while capturing so that the capture does not include the form itself.
        /// </summary>
        private void Area_Load(object sender, EventArgs e)
        {
            this.Hide();
            TopMost = true;

            Bitmap printscreen = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics copycat = Graphics.FromImage(printscreen);
            copycat.CopyFromScreen(0, 0, 0, 0, printscreen.Size);
            // The screenshot goes through a BMP stream and is copied into a new Bitmap, so the
            // picture box image no longer needs the stream that is disposed at the end of this
            // block.
            using (MemoryStream ms_ = new MemoryStream())
            {
                printscreen.Save(ms_, System.Drawing.Imaging.ImageFormat.Bmp);
                // The picture box is sized to the form, so mouse coordinates on it match the
                // positions drawn on screen.
                pictureBox1.Size = new Size(this.Width, this.Height);
                ms_.Position = 0;
                using (Image capture = Image.FromStream(ms_))
                    pictureBox1.Image = new Bitmap(capture);
            }

            this.Show();
            this.Cursor = System.Windows.Forms.Cursors.Cross;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {

            if (pictureBox1.Image == null) return;

            if (start == true)
            {
                // Drawing through CreateGraphics is not kept, so Refresh erases the previous
                // rectangle before the new one is drawn.
                pictureBox1.Refresh();
                // Width and height become negative when the cursor is left of or above the anchor.
                selectWidth = e.X - selectX;
                selectHeight = e.Y - selectY;
                pictureBox1.CreateGraphics().DrawRectangle(selectPen, selectX, selectY, selectWidth, selectHeight);
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left click starts a selection; any other button only refreshes the view and
            // leaves start false.
            if (start == false)
            {
                if (e.Button == MouseButtons.Left)
                {
                    selectX = e.X;
                    selectY = e.Y;
                    selectPen = new Pen(Color.White, 1);
                    selectPen.DashStyle = DashStyle.Solid;
                }
                pictureBox1.Refresh();
                start = e.Button == MouseButtons.Left;
                return;
            }

            if (pictureBox1.Image == null) return;

            // If the ending click is not the left button, the size from the last mouse move is
            // kept. For example, with the anchor at (100, 50) and a left click at (300, 200), the
            // selection is 200 by 150.
            if (e.Button == MouseButtons.Left)
            {
                pictureBox1.Refresh();
                selectWidth = e.X - selectX;
                selectHeight = e.Y - selectY;
                pictureBox1.CreateGraphics().DrawRectangle(selectPen, selectX, selectY, selectWidth, selectHeight);
            }
            start = false;
            UploadToNS();
        }

        private void Area_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void UploadToNS()
        {
            // A selection dragged up or to the left, or with zero size, skips saving and
            // uploading, and the form just closes.
            if (selectWidth > 0 && selectHeight > 0)
            {
                Rectangle rectSelectAll;

                Bitmap screenImage;
                // The screen image is scaled to the picture box size so the selection rectangle,
                // given in picture box coordinates, maps onto its pixels.
                screenImage = new Bitmap(pictureBox1.Image, pictureBox1.Width, pictureBox1.Height);

                Bitmap selectImage;
                selectImage = new Bitmap(selectWidth, selectHeight);
                Graphics graph = Graphics.FromImage(selectImage);
                rectSelectAll = new Rectangle(selectX, selectY, selectWidth, selectHeight);
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graph.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graph.CompositingQuality = CompositingQuality.HighQuality;
                graph.DrawImage(screenImage, 0, 0, rectSelectAll, GraphicsUnit.Pixel);

                Thread.Sleep(250);

                // Whole seconds since the Unix epoch; a value of 1000 with format png gives
                // "screenshot1000.png" in the Instant Screenshots folder.
                int timestamp = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
                String savePath = "Instant Screenshots\\screenshot" + timestamp + "." + Parametres.GetLine(1);


                using (MemoryStream ms = new MemoryStream())
                using (FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    // Only png, bmp and jpg write data; any other format setting leaves the
                    // created file empty.
                    if (Parametres.GetLine(1) == "png")
                    {
                        selectImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        byte[] data = ms.ToArray();
                        fs.Write(data, 0, data.Length);
                    }
                    else 
                    {
                        if (Parametres.GetLine(1) == "bmp")
                        {
                            selectImage.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                            byte[] data = ms.ToArray();
                            fs.Write(data, 0, data.Length);
                        }
                        else 
                        {
                            if (Parametres.GetLine(1) == "jpg")
                            {
                                selectImage.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                                byte[] data = ms.ToArray();
                                fs.Write(data, 0, data.Length);
                            }
                        }
                    }

                    selectImage.Dispose();
                    fs.Dispose();                    
                }

                CookieContainer cookies = new CookieContainer();
                NameValueCollection nvc = new NameValueCollection();

                UploadFileExClass up = new UploadFileExClass();
                // The saved file is posted in the form field "fichier", and the returned string is
                // used as the link.
                String NSLink = up.UploadFileEx(savePath, "http://www.noelshack.com/api.php", "fichier", "image/pjpeg", nvc, cookies);

                Form1 afficherLienNS = new Form1();
                afficherLienNS.Visible = false;
                // "true" turns the upload response into an image link through GetImageLink before
                // showing it. "false" uses the response as returned. Any other value shows nothing
                // and writes no history entry.
                if (Parametres.GetLine(2) == "true")
                {
                    GetImageLink imageLink = new GetImageLink();
                    NSLink = imageLink.getLink(NSLink);
                    afficherLienNS.Visible = true;
                    afficherLienNS.notification.BalloonTipText = NSLink + "\nLien ajouté au presse-papiers";
                    System.Windows.Forms.Clipboard.SetText(NSLink);
                    afficherLienNS.notification.ShowBalloonTip(5000);
                    afficherLienNS.Visible = false;

                    // Each entry is the link and the local time, each followed by a backslash,
                    // with no line break between entries.
                    StreamWriter histoWrite = File.AppendText("Instant Screenshots\\historique.hsr");
                    using (histoWrite)
                    {
                        histoWrite.Write(NSLink + "\\" + DateTime.Now + "\\");
                    }
                }
                else 
                {
                    if (Parametres.GetLine(2) == "false")
                    {
                        afficherLienNS.Visible = true;
                        afficherLienNS.notification.BalloonTipText = NSLink + "\nLien ajouté au presse-papiers";
                        System.Windows.Forms.Clipboard.SetText(NSLink);
                        afficherLienNS.notification.ShowBalloonTip(5000);
                        afficherLienNS.Visible = false;

                        StreamWriter histoWrite = File.AppendText("Instant Screenshots\\historique.hsr");
                        using (histoWrite)
                        {
                            histoWrite.Write(NSLink + "\\" + DateTime.Now + "\\");
                        }
                    }
                }
                afficherLienNS.Close();
            }
            // Runs whether or not anything was uploaded, so each capture session ends after one
            // selection.
            Close();
        }
    }
}
