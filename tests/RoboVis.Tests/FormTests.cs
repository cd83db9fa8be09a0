using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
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

        void Menu(string name)
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems[name].PerformClick();
        }

        /// <summary>
        /// Clicks the menu item and answers its file dialog as a user typing the full path would.
        /// </summary>
        void Menu(string name, string file)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (dialog == null) return;
                timer.Stop();
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
            timer.Start();
            Menu(name);
            timer.Dispose();
        }

        /// <summary>
        /// Loads img0041 (a straight road) from the frames' folder and initializes on it.
        /// </summary>
        void Load_and_Initialize()
        {
            Menu("LoadPicture_ToolStripMenuItem", Frame("img0041.jpg", 0));
            Click("butt_initialize");
        }

        /// <summary>
        /// img0042 bends to the right, img0043 to the left, img0044 is grass only.
        /// </summary>
        void Following_frames()
        {
            Frame("img0042.jpg", 120);
            Frame("img0043.jpg", -120);
            Frame("img0044.jpg", null);
        }

        void Click(string name)
        {
            Button button = Find<Button>(name);
            button.Visible = true;
            button.PerformClick();
        }

        /// <summary>
        /// A frame of 240 rows: green grass with a little noise and, unless bend is null, a brown road
        /// whose foot stands shifted by foot from the bottom centre and whose top is shifted by bend.
        /// </summary>
        string Frame(string name, int? bend, int foot = 0, int width = 320)
        {
            Bitmap bmp = new Bitmap(width, 240, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(60, 140, 40));
                if (bend != null)
                    g.FillPolygon(Brushes.Sienna, new[] { new Point(40 + foot, 240), new Point(280 + foot, 240), new Point(280 + foot, 180),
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

        int Pixel(int x, int y)
        {
            return ((Bitmap)Find<PictureBox>("pictureBoxP").Image).GetPixel(x, y).ToArgb();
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
            Assert.Equal(Color.White.ToArgb(), Pixel(100, 170));
            Assert.Equal(Color.Black.ToArgb(), Pixel(10, 10));
            Assert.StartsWith("elapsed time: ", Find<Label>("label1").Text);
            // rows of 322 pixels end in padding
            Find<PictureBox>("pictureBoxL").Image = Image.FromFile(Frame("img0041.jpg", 0, 0, 322));
            Click("butt_initialize");
            Assert.True(Red_Pixels(new Size(322, 188)) > 0);
            Assert.Equal(Color.White.ToArgb(), Pixel(100, 170));
        }

        [Fact]
        public void Load_Picture_shows_the_chosen_frame()
        {
            // any name loads; only Next Image needs the imgNNNN.jpg series
            Menu("LoadPicture_ToolStripMenuItem", Frame("road.jpg", 0));
            Assert.Equal(new Size(320, 240), Find<PictureBox>("pictureBoxL").Image.Size);
        }

        [Fact]
        public void Next_Image_follows_the_road_through_the_folder()
        {
            // before any frame is loaded there is no next one
            Click("button1");
            Following_frames();
            Load_and_Initialize();
            Click("button1");
            Assert.Equal("Name: img0042", Find<Label>("label2").Text);
            Assert.True(double.Parse(Find<Label>("label3").Text.Substring(7)) > 0);
            Assert.True(Red_Pixels(new Size(320, 188)) > 0);
            Click("button1");
            Assert.True(double.Parse(Find<Label>("label3").Text.Substring(7)) < 0);
            Click("button1");
            Assert.Equal("Name: img0044", Find<Label>("label2").Text);
            Assert.Equal("Angle: NaN", Find<Label>("label3").Text);
            // the grass-only frame keeps the reference colour, so the road is found again after it
            Frame("img0045.jpg", 0);
            Click("button1");
            Assert.True(Red_Pixels(new Size(320, 188)) > 0);
            // the reference taken from a frame with padded rows still finds the road in the next one
            Frame("img0046.jpg", 0, 0, 322);
            Frame("img0047.jpg", 120, 0, 322);
            Click("button1");
            Click("button1");
            Assert.True(double.Parse(Find<Label>("label3").Text.Substring(7)) > 0);
            // img0047 is the last frame
            Click("button1");
            Assert.Equal("Name: img0047", Find<Label>("label2").Text);
        }

        [Fact]
        public void Save_Picture_writes_the_six_stages_into_the_chosen_folder()
        {
            Following_frames();
            Load_and_Initialize();
            Click("button1");
            Click("button1");
            Click("button1");
            string saved = Directory.CreateDirectory(Path.Combine(dir, "saved")).FullName;
            Menu("savePictureToolStripMenuItem", Path.Combine(saved, "stages.bmp"));
            Assert.Equal(new[] { "_1_orig", "_2_horizont", "_3_c1c2c3", "_4_segm", "_5_post", "_6_direc" }.Select(s => "img0044" + s + ".bmp"),
                Directory.GetFiles(saved).Select(Path.GetFileName).OrderBy(f => f));
        }

        [Fact]
        public void Initialize_without_road_draws_no_direction()
        {
            Find<PictureBox>("pictureBoxL").Image = Image.FromFile(Frame("img0041.jpg", 140, 140));
            Click("butt_initialize");
            Assert.Equal(0, Red_Pixels(new Size(320, 188)));
        }

        [Fact]
        public void All_initializes_on_the_next_two_frames()
        {
            Following_frames();
            Menu("LoadPicture_ToolStripMenuItem", Frame("img0041.jpg", 0));
            Click("button2");
            Red_Pixels(new Size(320, 188));
            Assert.Equal(Color.White.ToArgb(), Pixel(30, 20));
            Assert.Equal(Color.Black.ToArgb(), Pixel(290, 20));
            Click("button1");
            Assert.Equal("Name: img0044", Find<Label>("label2").Text);
            // img0044 is the last frame
            Click("button2");
        }

        [Fact]
        public void Exit_disposes_the_form()
        {
            Menu("Exit_ToolStripMenuItem");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Generate_angles_draws_the_rays_on_white()
        {
            Find<PictureBox>("pictureBoxL").Image = Image.FromFile(Frame("img0041.jpg", 0));
            Click("button3");
            Assert.True(Red_Pixels(new Size(320, 240)) > 0);
            Assert.Equal(Color.White.ToArgb(), Pixel(0, 0));
            Assert.Equal(Color.Red.ToArgb(), Pixel(159, 200));
            Assert.Equal(Color.Red.ToArgb(), Pixel(159, 0));
        }
    }
}
