using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Robo_Vis.Tests
{
    // One class, so that xunit runs the form tests one at a time.
    public class FormTests : IDisposable
    {
        readonly Form1 form = new Form1();
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public FormTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        void Click(string name)
        {
            Button button = Find<Button>(name);
            button.Visible = true;
            button.PerformClick();
        }

        /// <summary>
        /// A 320x240 frame: green grass with a little noise and, unless bend is null, a grey road
        /// whose foot stands shifted by foot from the bottom centre and whose top is shifted by bend.
        /// </summary>
        string Frame(string name, int? bend, int foot = 0)
        {
            Bitmap bmp = new Bitmap(320, 240, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(60, 140, 40));
                if (bend != null)
                    g.FillPolygon(Brushes.Gray, new[] { new Point(40 + foot, 240), new Point(280 + foot, 240), new Point(280 + foot, 180),
                        new Point(180 + bend.Value, 60), new Point(140 + bend.Value, 60), new Point(40 + foot, 180) });
            }
            Random rnd = new Random(1);
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    int n = rnd.Next(-3, 4);
                    bmp.SetPixel(x, y, Color.FromArgb(c.R + n, c.G + n, c.B + n));
                }
            string file = Path.Combine(dir, name);
            bmp.Save(file, ImageFormat.Jpeg);
            bmp.Dispose();
            return file;
        }

        /// <summary>
        /// Asserts that the right picture holds only black, white and red pixels, and counts the red ones.
        /// </summary>
        int Red_Pixels(Size size)
        {
            Bitmap bmp = (Bitmap)Find<PictureBox>("pictureBoxP").Image;
            Assert.Equal(size, bmp.Size);
            int red = 0;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    int argb = bmp.GetPixel(x, y).ToArgb();
                    if (argb == Color.Red.ToArgb()) red++;
                    else Assert.True(argb == Color.White.ToArgb() || argb == Color.Black.ToArgb(), "pixel " + x + "," + y);
                }
            return red;
        }

        [Fact]
        public void Start_shows_the_main_window()
        {
            Assert.Equal("RoboVision", form.Text);
            Assert.Equal("Initialize", Find<Button>("butt_initialize").Text);
            Assert.Equal("Next Image", Find<Button>("button1").Text);
        }

        [Fact]
        public void Initialize_segments_the_road_and_draws_its_direction()
        {
            Find<PictureBox>("pictureBoxL").Image = Image.FromFile(Frame("img0041.jpg", 0));
            Click("butt_initialize");
            Assert.True(Red_Pixels(new Size(320, 188)) > 0);
            Bitmap bmp = (Bitmap)Find<PictureBox>("pictureBoxP").Image;
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 170).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
            Assert.StartsWith("elapsed time: ", Find<Label>("label1").Text);
        }

        [Fact]
        public void Exit_disposes_the_form()
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems["Exit_ToolStripMenuItem"].PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Generate_angles_draws_the_rays_on_white()
        {
            Find<PictureBox>("pictureBoxL").Image = Image.FromFile(Frame("img0041.jpg", 0));
            Click("button3");
            Assert.True(Red_Pixels(new Size(320, 240)) > 0);
            Bitmap bmp = (Bitmap)Find<PictureBox>("pictureBoxP").Image;
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(159, 200).ToArgb());
        }
    }
}
