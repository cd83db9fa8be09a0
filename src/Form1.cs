using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Robo_Vis
{
    public partial class Form1 : Form
    {
        // vytvoreni komponent ke form
        private IContainer components = null;

        // promenne pro ovladani systemu
        int pix_count_minimum=5000;
        string path;
        string act_picture_name;
        string next_picture_name;
        Bitmap bmp_robot_actual_picture;
        Bitmap bmp_horizon;
        Bitmap bmp_c1c2c3;
        Bitmap bmp_segmented;
        Bitmap bmp_postproc;
        Bitmap bmp_reference_area;
        int horizont;
        bytepoint3D b3_path_reference;
        BitArray BA_act_pict_segmented;
        BitArray BA_act_nonroad;
        int w;
        int h;

        public Form1()
        {
            this.InitializeComponent();
        }

        public struct bytepoint3D
        {

            private const String THREE_COMPONENTS = "Array must contain exactly three components, (x,y,z)";

            public byte B0

            {
                get
                {
                    
                    return this.b0;
                }
                set
                {
                    
                    this.b0 = value;           
                }
            }
            public byte B1
            {
                get
                {

                    return this.b1;
                }
                set
                {

                    this.b1 = value;
                }
            }
            public byte B2
            {
                get
                {

                    return this.b2;
                }
                set
                {

                    this.b2 = value;
                }
            }
            public byte[] Array // Accessor to produce an array view of the components:
            {
                get
                {
                    byte[] ValueXYZ = new byte[3];
                    ValueXYZ[0] = this.b0;
                    ValueXYZ[1] = this.b1;
                    ValueXYZ[2] = this.b2;
                    return ValueXYZ;
                }
                set
                {
                    if (value.Length == 3)
                    {
                        this.b0 = value[0];
                        this.b1 = value[1];
                        this.b2 = value[2];
                    }
                    else
                    {
                        throw new ArgumentException(THREE_COMPONENTS);
                    }
                }
            }

            public byte this[int index]// Accessor that treats the vector as a 3-position array, to make looping easier:
            {
                get
                {
                    switch (index)
                    {
                        case 0: return this.B0;
                        case 1: return this.B1;
                        case 2: return this.B2;
                        default: throw new ArgumentException(THREE_COMPONENTS, "index");
                    }
                }
                set
                {
                    switch (index)
                    {
                        case 0: B0 = value; break;
                        case 1: B1 = value; break;
                        case 2: B2 = value; break;
                        default: throw new ArgumentException(THREE_COMPONENTS, "index");
                    }
                }
            }

            private byte b0;
            private byte b1;
            private byte b2;

            /// <summary>
            /// Fields are zeroed before the property setters run because struct constructors must
            /// assign every field before using this.
            /// </summary>
            public bytepoint3D(byte b0, byte b1, byte b2)
            {
                this.b0 = 0;
                this.b1 = 0;
                this.b2 = 0;
                B0 = b0;
                B1 = b1;
                B2 = b2;
            }
            public bytepoint3D(bytepoint3D b)
            {
                b0 = 0;
                b1 = 0;
                b2 = 0;
                this.B0 = b.b0;
                this.B1 = b.b1;
                this.B2 = b.b2;
            }
            public static byte Maximum(bytepoint3D A)
            {
                return Math.Max(A.b2, Math.Max(A.b0, A.b1));
            }
            public static byte Minimum(bytepoint3D A)
            {
                return Math.Min(Math.Min(A.b0, A.b1), A.b2);
            }
            public static double Distance(bytepoint3D A, bytepoint3D B)
            {
                return Math.Sqrt((A.b0 - B.b0) * (A.b0 - B.b0) + (A.b1 - B.b1) * (A.b1 - B.b1) + (A.b2 - B.b2) * (A.b2 - B.b2));
            }
            /// <summary>
            /// c1c2c3 colour model: each channel is atan of one component over the larger of the
            /// other two. The result is scaled by 162.42, roughly 255/(pi/2), so the 0 to pi/2
            /// range maps to 0 to 255. An all-zero pair gives 255.
            /// </summary>
            public static bytepoint3D Convert_BGR_to_c1c2c3(bytepoint3D A)
            {
                byte c1,c2,c3;
                byte max = Math.Max(A.b1,A.b2);
                if (max == 0)
                    c1 = 255;
                else
                    c1 = (byte)(Math.Round((162.4203822 * Math.Atan2(A.b0, max))));
                max = Math.Max(A.b0,A.b2);
                if (max == 0)
                    c2 = 255;
                else
                    c2 = (byte)(Math.Round((162.4203822 * Math.Atan2(A.b1, max))));
                max = Math.Max(A.b0,A.b1);
                if (max == 0)
                    c3 = 255;
                else
                    c3 = (byte)(Math.Round((162.4203822 * Math.Atan2(A.b2, max))));

                // The components come back in reverse order (c3, c2, c1), so B0 holds c3. This
                // matches the byte order written by ConvertToc1c2c3_LockBits.
                return new bytepoint3D(c3, c2, c1);
            }
            public static bytepoint3D Convert_BGR_to_c1c2c3(byte blue, byte green, byte red)
            {
                byte c1, c2, c3;
                byte max = Math.Max(green, red);
                if (max == 0)
                    c1 = 255;
                else
                    c1 = (byte)(Math.Round((162.4203822 * Math.Atan2(blue, max))));
                max = Math.Max(blue, red);
                if (max == 0)
                    c2 = 255;
                else
                    c2 = (byte)(Math.Round((162.4203822 * Math.Atan2(green, max))));
                max = Math.Max(blue, green);
                if (max == 0)
                    c3 = 255;
                else
                    c3 = (byte)(Math.Round((162.4203822 * Math.Atan2(red, max))));

                return new bytepoint3D(c3, c2, c1);
            }
        }

        public struct Vector3D
        {
            private double x;
            private double y;
            private double z;

            public double X
            {
                get
                {

                    return this.x;
                }
                set
                {

                    this.x = value;
                }
            }
            public double Y
            {
                get
                {

                    return this.y;
                }
                set
                {

                    this.y = value;
                }
            }
            public double Z
            {
                get
                {

                    return this.z;
                }
                set
                {

                    this.z = value;
                }
            }
            public Vector3D(double x, double y, double z)
            {
                this.x = 0;
                this.y = 0;
                this.z = 0;

                this.X = x;
                this.Y = y;
                this.Z = z;
            }
            public Vector3D(Vector3D Vec)
            {
                this.x = 0;
                this.y = 0;
                this.z = 0;

                this.X = Vec.X;
                this.Y = Vec.Y;
                this.Z = Vec.Z;
            }
            public static Vector3D operator *(Vector3D v1, double s2)
            {
                return new Vector3D(v1.X * s2, v1.Y * s2, v1.Z * s2);
            }
            public static Vector3D operator +(Vector3D v1, Vector3D v2)
            {
                return new Vector3D(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
            }
            public static Vector3D operator -(Vector3D v1, Vector3D v2)
            {
                return new Vector3D(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
            }
            public static double Magnitude(Vector3D Vec)
            {
                return Math.Sqrt(Vec.x * Vec.x + Vec.y * Vec.y + Vec.z * Vec.z);
            }
        };
        // struktura pro shluk z Component_labelling
        // seznam obsahuje intervaly, ktere jsou rozsireny pri post_processing
        // pokud se vyskytnou redundantni body mezi temito intervaly je bool redundant nastaven na true

        public class TCluster
        {
            public TCluster(Point NewPoint, bool bit_nature, int Cluster_Label)
            {
                this.label = Cluster_Label;
                this.nature = bit_nature;
                this.Members.Add(NewPoint);
            }

            public List<Point> Members = new List<Point>();
            public List<Point> Wrap = new List<Point>();
            public int label;
            public bool nature;
            public bool redundant;
            public int count;
            public TCluster()
            {
            }
        }

        // vytvoreni seznamu datovych sturktur TCluster
        List<TCluster> data_segmented = new List<TCluster>(100);

        /*seznam bytovych bodu tvoricch model cesty a okoli*/
        List<bytepoint3D> road_model = new List<bytepoint3D>(10);
        List<bytepoint3D> nonroad_model = new List<bytepoint3D>(10);

        /// <summary>
        /// hlavni program nacte obrazek a vstupni parametry jsou odstraneny
        /// vypocet je proveden pres referencni bod pocatecniho predpokladu a posouvaji se stredy pro segmentaci vzdy na prostredek toho, co bylo na obrazku rozpozanano
        /// </summary>
        private void Robot_Vision_MAIN()
        {
            // budiciky pro handicap s prepinanim obrazku
            DateTime t0 = DateTime.Now;

            bmp_robot_actual_picture = (Bitmap)Bitmap.FromFile((path + next_picture_name));
            get_next_picture_name();

            // Horizontni orez a prevod do barevneho systemu C1C2C3
            horizont = (bmp_robot_actual_picture.Height * 11) / 50;
            bmp_horizon = new Bitmap(HorizontCut(bmp_robot_actual_picture, horizont));
            // Each step replaces the working bitmap, because the colour conversion writes into the
            // bitmap it is given.
            bmp_robot_actual_picture.Dispose();
            bmp_robot_actual_picture= new Bitmap(bmp_horizon);
            int w = bmp_robot_actual_picture.Width;
            int h = bmp_robot_actual_picture.Height;
            bmp_c1c2c3 = new Bitmap(ConvertToc1c2c3_LockBits(bmp_robot_actual_picture));
            bmp_robot_actual_picture = bmp_c1c2c3;
            // Threshold is a Euclidean distance of 20 in c1c2c3 space from the reference colour
            // carried over from the previous frame.
            BA_act_pict_segmented = TresholdSegmentation_ba(bmp_robot_actual_picture, b3_path_reference, 20);
            bmp_segmented = CreateBitmapFromBitArray(BA_act_pict_segmented, w, h);
            // Opening removes specks, then closing fills small gaps. The order matters: swapping
            // the pairs would grow noise before it is removed.
            BA_act_pict_segmented = BA_Erode_4con(BA_act_pict_segmented, w, h, 2);
            BA_act_pict_segmented = BA_Dilate_4con(BA_act_pict_segmented, w, h, 2);
            BA_act_pict_segmented = BA_Dilate_4con(BA_act_pict_segmented, w, h, 3);
            BA_act_pict_segmented = BA_Erode_4con(BA_act_pict_segmented, w, h, 3);

            data_segmented.Clear();
            data_segmented.Capacity = 100;
            data_segmented = Component_Labeling_2state(BA_act_pict_segmented, w, h);
            foreach (TCluster item in data_segmented)
            {
                // Components smaller than the minimum have their bits flipped, so small holes are
                // filled and small blobs are removed. Flipping can join neighbours, so labelling
                // and removal run a second time.
                if (item.Members.Count < pix_count_minimum)
                    foreach (Point item2 in item.Members)
                    {
                        BA_act_pict_segmented[item2.Y * w + item2.X] = !BA_act_pict_segmented[item2.Y * w + item2.X];
                    }
            }
            data_segmented.Clear();
            data_segmented.Capacity = 100;
            data_segmented = Component_Labeling_2state(BA_act_pict_segmented, w, h);

            foreach (TCluster item in data_segmented)
            {
                if (item.Members.Count < pix_count_minimum)
                    foreach (Point item2 in item.Members)
                    {
                        BA_act_pict_segmented[item2.Y * w + item2.X] = !BA_act_pict_segmented[item2.Y * w + item2.X];
                    }
            }

            // Extrakce referencniho bodu
            // The reference colour drifts to the mean of the pixels accepted in this frame, which
            // tracks gradual lighting changes from image to image.
            b3_path_reference = Extract_Reference_Point(bmp_robot_actual_picture, BA_act_pict_segmented);

            // ziskani uhlu natoceni podle prostrednich barevnych pixelu
            double angle = Direction_Extraction(BA_act_pict_segmented, w, h);
            string angle_text = angle.ToString();
            // Truncates the text to 7 characters for display only; the numeric value used below is
            // unchanged.
            if (angle_text.Length > 7) angle_text = angle_text.Remove(7);
            label3.Text = "Angle: " + angle_text;
            
            // vykresleni usecky na bitmape
            bmp_postproc = new Bitmap(CreateBitmapFromBitArray(BA_act_pict_segmented, w, h));
            bmp_robot_actual_picture = new Bitmap(bmp_postproc);
            // NaN fails this comparison, so nothing is drawn when no path was found.
            if (angle < 1000) bmp_robot_actual_picture = Draw_Angle_Lockbits(bmp_robot_actual_picture, angle);

            DateTime t1 = DateTime.Now;
            TimeSpan tall = t1 - t0;

            label1.Text = "elapsed time: " + tall.TotalMilliseconds.ToString();

            pictureBoxP.Image = bmp_robot_actual_picture;
        } // hlavni program pro roboty

        private void Initialize_Robot_Vision()
        {
            // vstup: bitmapa obrazku
            if (pictureBoxL.Image != null)
            {
                // budiciky pro handicap s prepinanim obrazku
                DateTime t0 = DateTime.Now;

                bmp_robot_actual_picture = (Bitmap)pictureBoxL.Image;
                horizont = ((bmp_robot_actual_picture.Height) * 11) / 50;

                bmp_robot_actual_picture = HorizontCut(bmp_robot_actual_picture, horizont);

                bmp_robot_actual_picture = ConvertToc1c2c3_LockBits(bmp_robot_actual_picture);
                w = bmp_robot_actual_picture.Width;
                h = bmp_robot_actual_picture.Height;
               
                // The minimum component size is 2.5% of the cropped image area. For example, a
                // 640x374 image gives 5984 pixels.
                pix_count_minimum = (w * h) / 40;

                // vypocet referencniho bodu v hlavni trase
                b3_path_reference = Gets_Reference_Point(bmp_robot_actual_picture, w / 2, w / 2, h / 4);
                // dalsi vypocty
                BA_act_pict_segmented = TresholdSegmentation_ba(bmp_robot_actual_picture, b3_path_reference, 20);
                BA_act_pict_segmented = BA_Erode_4con(BA_act_pict_segmented, w, h, 2);
                BA_act_pict_segmented = BA_Dilate_4con(BA_act_pict_segmented, w, h, 2);
                BA_act_pict_segmented = BA_Dilate_4con(BA_act_pict_segmented, w, h, 3);
                BA_act_pict_segmented = BA_Erode_4con(BA_act_pict_segmented, w, h, 3);
                data_segmented.Clear();
                data_segmented.Capacity = 100;
                data_segmented = Component_Labeling_2state(BA_act_pict_segmented, w, h);

                foreach (TCluster item in data_segmented)
                {
                    if (item.Members.Count < pix_count_minimum)
                        foreach (Point item2 in item.Members)
                        {
                            BA_act_pict_segmented[item2.Y * w + item2.X] = !BA_act_pict_segmented[item2.Y * w + item2.X];
                        }
                }

                
                b3_path_reference = Extract_Reference_Point(bmp_robot_actual_picture, BA_act_pict_segmented);

                
                double angle = Direction_Extraction(BA_act_pict_segmented, w, h);
                DateTime t1 = DateTime.Now;
                TimeSpan tall = t1 - t0;

                label1.Text = "elapsed time: " + tall.TotalMilliseconds.ToString();
                bmp_robot_actual_picture = CreateBitmapFromBitArray(BA_act_pict_segmented, w, h);
                if (angle < 1000) bmp_robot_actual_picture = Draw_Angle_Lockbits(bmp_robot_actual_picture, angle);
                pictureBoxP.Image = bmp_robot_actual_picture;
            }
            // output: memory bitmap
        } // inicializace systemu

        /// <summary>
        /// Extrakce referencniho bodu
        /// </summary>
        /// <param name="original">Pouzivany bitmap</param>
        /// <param name="ba_road">Bitove pole 2stavoveho obrazku pro urceni pixelu cesty</param>
        /// <returns></returns>
        unsafe private bytepoint3D Extract_Reference_Point(Bitmap original, BitArray ba_road)
        {
            // vypocet referencniho bodu na zaklade barev k barve nalezeneho ve starem vypoctu
            bytepoint3D ON_path = new bytepoint3D(0, 0, 0);
            Vector3D avebytes = new Vector3D(0.0, 0.0, 0.0);
            int ebyte = 0;
            int idx;
            int width = original.Width;
            int height = original.Height;

            // zamkne bitmapu pro vlastni zapis
            BitmapData bitmapData_on = original.LockBits(new Rectangle(0, 0, width, height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
           
            byte* scan0_on = (byte*)bitmapData_on.Scan0.ToPointer();
            // Starts at the last pixel of the last row and walks backward by 3 bytes while the mask
            // index counts down from the last pixel, stepping over each row's padding.
            scan0_on += (bitmapData_on.Height - 1) * bitmapData_on.Stride + (width - 1) * 3;

            idx = height * width - 1;

            for (int y = height - 1; y >= 0; --y)
            {
                for (int x = width - 1; x >= 0; --x)
                {
                    if (ba_road[idx])
                    {

                        avebytes.X += *scan0_on;//blue
                        avebytes.Y += *(scan0_on + 1);//green
                        avebytes.Z += *(scan0_on + 2);//red
                        ebyte++;
                    }
                    scan0_on -= 3;
                    idx -= 1;

                }
                // move bytes to previous line
                scan0_on -= (bitmapData_on.Stride - width * 3);
            }
           
            original.UnlockBits(bitmapData_on);
            // If under a fifth of the image counts as road, the previous reference is kept so a
            // bad frame does not replace it.
            if (ebyte < (width * height / 5))
            {
                avebytes.X = b3_path_reference.B0;
                avebytes.Y= b3_path_reference.B1;
                avebytes.Z = b3_path_reference.B2;
            }
            else
            avebytes=avebytes*(1f/ebyte);

            ON_path.B0 = (byte)(avebytes.X);
            ON_path.B1 = (byte)(avebytes.Y);
            ON_path.B2 = (byte)(avebytes.Z);
            return ON_path;
        }

        /// <summary>
        /// Ziskani referencniho bodu z horni strany bitmapy sirka a - pro sirku b na vysku h od spoda bitmapy
        /// </summary>
        /// <param name="original">Pouzivany bitmap</param>
        /// <param name="a">Celkova sirka vyberu bitmapy pod jeji spodem</param>
        /// <param name="b">Sirka prumerovaneho pruhu</param>
        /// <param name="h">Vyska pruhu nad spodkem prumerovaneho bitmapy</param>
        /// <returns></returns>
        unsafe private bytepoint3D Gets_Reference_Point(Bitmap original,int a,int b,int h)
        {
            Vector3D avebyte = new Vector3D(0.0, 0.0, 0.0);
            bytepoint3D pic_path = new bytepoint3D(0, 0, 0);
            int ebyte = 0;

            // cast bitmapy brane k prumerovani
            bmp_reference_area = new Bitmap(original.Clone(new Rectangle((original.Width - a) / 2, original.Height - h, a, h), original.PixelFormat));
            // zamkne bitmapu pro vlastni zapis
            BitmapData bitmapData = bmp_reference_area.LockBits(new Rectangle(0, 0, bmp_reference_area.Width, bmp_reference_area.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            byte* scan0 = (byte*)bitmapData.Scan0.ToPointer();
            for (int y = 0; y < bitmapData.Height; y++)
            {
                // Averages columns from (a-b)/2 up to b. With a == b, as called, that is the whole
                // cropped width.
                for (int x = (a - b) / 2; x < b; x++)
                {
                        avebyte.X+= *scan0;//blue
                        avebyte.Y += *(scan0+1);//green
                        avebyte.Z += *(scan0+2);//red
                        ebyte++;
                    
                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bitmapData.Stride - bitmapData.Width * 3);
            }

           
            bmp_reference_area.UnlockBits(bitmapData);
            // ebyte is zero if the strip is empty, which makes the average NaN.
            avebyte = avebyte * (1f / ebyte);
            pic_path.B0 = (byte)avebyte.X;
            pic_path.B1 = (byte)avebyte.Y;
            pic_path.B2 = (byte)avebyte.Z;
            return pic_path;
        }
        
        /// <summary>
        /// Segmentace obrazu s jednou referencni barvou a danym prahem.
        /// Vraci bitovy obraz s false jako pozadi a true jako vysledek segmentace.
        /// </summary>
        /// <param name="original">Bitmapa puvodnho obrazu</param>
        /// <param name="refpoint">Referencni barna</param>
        /// <param name="criteria">Prah vzdalenosti od referencni barvy v BGR barevnem prostoru</param>
        /// <returns></returns>
        unsafe private Bitmap TresholdSegmentation(Bitmap original, bytepoint3D refpoint, double criteria)
        {

            /*Znovupouzitelna metoda pro segmentaci barvy na 1 stavovych barvnych spektrech hodne volna
             * pracuje s predinicializovanou bitmapou, provadi vysegmentovani pomoci vypoctu euklidovske vzd. tlivych bodu plochy
             * zasahuje a pracuje primo s tim, co uz je vypracovane */
            BitmapData bmd = original.LockBits(new Rectangle(0, 0, original.Width, original.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //setup for memory jumping to pointer
            byte* scan0 = (byte*)bmd.Scan0.ToPointer();
            //for actual bits
            bytepoint3D act_pixel = new bytepoint3D(0, 0, 0);
            double distance = 0;
            //NOT USING NEW BITARRAY: only segments original picture

            for (int y = 0; y < bmd.Height; y++)
            {
                for (int x = 0; x < bmd.Width; x++)
                {
                    // get actual RGB values
                    act_pixel.B0 = *scan0;//blue
                    act_pixel.B1 = *(scan0 + 1);//green
                    act_pixel.B2 = *(scan0 + 2);//red

                    //measure distance
                    distance = bytepoint3D.Distance(act_pixel, refpoint);//euclid
                    if (distance < criteria)
                    {
                        //setup bitvector 
                        *scan0 = 255;//blue
                        *(scan0 + 1) = 255;//green
                        *(scan0 + 2) = 255;//red
                    }
                    else
                    {
                        //setup bitvector booleans
                        *scan0 = 0;
                        *(scan0 + 1) = 0;
                        *(scan0 + 2) = 0;
                    }
                    // move 3 bytes to next pixel
                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bmd.Stride - bmd.Width * 3);
            }

            original.UnlockBits(bmd);

            return original;

        }
        /// <summary>
        /// Vraci BitArray segmentovaneho obrazu break
        /// </summary>
        /// <param name="original"></param>
        /// <param name="refpoint"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        unsafe private BitArray TresholdSegmentation_ba(Bitmap original, bytepoint3D refpoint, double criteria)
        {
            BitArray ba_perfect = new BitArray((original.Width * original.Height), false);
            /*Znovupouzitelna metoda pro segmentaci barvy na 1 stavovych barvnych spektrech hodne volna
             * pracuje s predinicializovanou bitmapou, provadi vysegmentovani pomoci vypoctu euklidovske vzd. tlivych bodu plochy
             * zasahuje a pracuje primo s tim, co uz je vypracovane */
            BitmapData bmd = original.LockBits(new Rectangle(0, 0, original.Width, original.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //setup for memory jumping to pointer
            byte* scan0 = (byte*)bmd.Scan0.ToPointer();
            //for actual bits
            bytepoint3D act_pixel = new bytepoint3D(0, 0, 0);
            double distance = 0;

            for (int y = 0; y < bmd.Height; y++)
            {
                for (int x = 0; x < bmd.Width; x++)
                {
                    // get actual RGB values
                    act_pixel.B0 = *scan0;//blue
                    act_pixel.B1 = *(scan0 + 1);//green
                    act_pixel.B2 = *(scan0 + 2);//red

                    //measure distance
                    distance = bytepoint3D.Distance(act_pixel, refpoint);//euclid
                    //segmentace
                    if (distance < criteria)
                    {
                        // inicializace pole aby se hodilo na dalsi zpracovani
                        ba_perfect[y * bmd.Width + x] = true;
                    }
                    // move 3 bytes to next pixel

                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bmd.Stride - bmd.Width * 3);
            }

            original.UnlockBits(bmd);
            return ba_perfect;

        }

        /// <summary>
        /// Vraci bitovy pole z dvoustavoveho obrazku. Kazdy spolecny prvek je true.
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        unsafe private BitArray CreateBitArray_2state(Bitmap original)
        {
            BitArray ba_perfect = new BitArray((original.Width * original.Height), false);
            int width = original.Width;
            int height = original.Height;

            // prevede bitovy obraz na bitove pole
            BitmapData bmd = original.LockBits(new Rectangle(0, 0,width , height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //setup for memory jumping to pointer
            byte* scan0 = (byte*)bmd.Scan0.ToPointer();

            for (ushort y = 0; y < height; y++)
            {
                for (ushort x = 0; x < width; x++)
                {
                    // get actual RGB values
                    if (*scan0 == 255)//red
                    {
                        //setup perfect ba_perfectvector with the indexes from width row*size of act. row+dist from the start of that row in fcess
                        ba_perfect[y * width + x] = true;
                    }

                    // move 3 bytes to next pixel
                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bmd.Stride - bmd.Width * 3);
            }

            original.UnlockBits(bmd);

            return ba_perfect;

        }
        /// <summary>
        /// Component labelling pro dvoustavove prostredi
        /// </summary>
        /// <param name="bitAr_Pict">pole vstupniho bitoveho obrazu</param>
        /// <param name="width">sirka prohledavaneho obrazu url</param>
        /// <param name="height">vyska prohledavaneho obrazu</param>
        /// <returns></returns>
        private List<TCluster> Component_Labeling_2state(BitArray bitAr_Pict, int width, int height)
        {

            /* Labeluje shluky pro 2 stavove pole
             * postup: zavolamsi matici pixelu o stejne velikosti s vysledky labellingu
             * pokyny k labelingu jsou v referencni lit. v referencni pictureboxu
             * vystup:  2D pole uload do dyn. pole reprezentujici shluky bodu s danymi labely
             * kazdy shluk je ulozen do struktury TCluster */
            List<TCluster> list1 = new List<TCluster>(500);
            list1.Clear();
            // Indexed [x, y], unlike the bit array, which is row-major (y * width + x).
            int[,] a_label = new int[width, height];
            int actual_label = 0;
            bool a_pix = false;
            bool left_pix = false;
            bool top_pix = false;
            int im_ind = 0;
            
            /* vektor pro vektory: obsahuje pro kazdy label porovnavaci vektor, ktery se viceme pri nalezeni kee zcela stejnemu labelu*/
            List<List<int>> label_equality = new List<List<int>>(200);
            label_equality.Clear();
            /* priprava posledniho radku obrazu. do pole actual_label cislo prvniho labelu. k lpostupu zaradime tento label do porovnavaciho vektoru, ktery viet ze jeho label je ekvivalentni*/
            a_pix = bitAr_Pict[0];
            // The first pixel, first row and first column are labelled separately because they
            // lack a left or top neighbour, or both.
            a_label[0, 0] = actual_label;
            label_equality.Add(new List<int>(4));
            label_equality[actual_label].Add(actual_label);
            list1.Add(new TCluster(new Point(0, 0), a_pix, actual_label));
            actual_label++;
            left_pix = a_pix;
            // ve zbytku prvniho radku nalezení jednotlivych klusteriku (jejich prvniho pixelu
            for (int x = 1; x < width; x++)
            {
                a_pix = bitAr_Pict[x];
                if (a_pix == left_pix)
                {
                    a_label[x, 0] = a_label[x - 1, 0];
                    list1[a_label[x, 0]].Members.Add(new Point(x, 0));
                    
                }
                else
                {
                    a_label[x, 0] = actual_label;
                    label_equality.Add(new List<int>(4));
                    label_equality[actual_label].Add(actual_label);
                    list1.Add(new TCluster(new Point(x, 0), a_pix, actual_label));
                    actual_label++;
                    
                }
                left_pix = a_pix;
            }
           
                   

                
            // ve zbytku prvniho sloupce nalezeni jednotlivych klusteriku (jejich prvniho pixelu
            for (int y = 1; y < height; y++)
            {
                a_pix = bitAr_Pict[y * width];
                top_pix = bitAr_Pict[(y - 1) * width];
                if (a_pix == top_pix)
                {
                    a_label[0, y] = a_label[0, y - 1];
                    list1[a_label[0, y]].Members.Add(new Point(0, y));
                    
                }
                else
                {
                    a_label[0, y] = actual_label;
                    label_equality.Add(new List<int>(4));
                    label_equality[actual_label].Add(actual_label);
                    list1.Add(new TCluster(new Point(0, y), a_pix, actual_label));
                    actual_label++;
                   
                }
                left_pix = a_pix;



                
                // nastavuje jednotlive labely na axle[width-1][height-1] 
                for (int x = 1; x < width; x++)
                {
                    
                    im_ind = y * width + x;
                    a_pix = bitAr_Pict[im_ind];
                    top_pix = bitAr_Pict[im_ind - width];
                    if (a_pix == top_pix)
                    {
                        if (a_pix == left_pix)
                        {
                            int top_label = a_label[x, y - 1];
                            int left_label = a_label[x - 1, y];
                            if (top_label != left_label)
                            {
                                // Two differently labelled regions with the same value touch here,
                                // so each label records the other as equivalent. The pairs are
                                // merged into full groups after the scan.
                                if (!label_equality[top_label].Contains(left_label))
                                {
                                    label_equality[top_label].Add(left_label);
                                }
                                if (!label_equality[left_label].Contains(top_label))
                                {
                                    label_equality[left_label].Add(top_label);
                                }
                            }
                            // The smaller label is kept so that, after sorting, the first entry of
                            // each equivalence list is its representative.
                            int min_label = Math.Min(left_label, top_label);
                            a_label[x, y] = min_label;
                            list1[min_label].Members.Add(new Point(x, y));
                        }
                        else
                        {
                            a_label[x, y] = a_label[x, y - 1];
                            list1[a_label[x, y]].Members.Add(new Point(x, y));
                        }
                    }
                    else if (a_pix == left_pix)
                    {
                        a_label[x, y] = a_label[x - 1, y];
                        list1[a_label[x, y]].Members.Add(new Point(x, y));
                    }
                    else
                    {
                        a_label[x, y] = actual_label;
                        label_equality.Add(new List<int>(4));
                        label_equality[actual_label].Add(actual_label);
                        list1.Add(new TCluster(new Point(x, y), a_pix, actual_label));
                        actual_label++;
                    }
                    left_pix = a_pix;
                }
            }

            // vytvari porovnavaci matici seznamu a setridi labely
            foreach (List<int> item in label_equality)
            {
                item.Sort();
            }
            
            // sprostredkovani zmeny ci nezmeny clusteru
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int label1 = a_label[x, y];
                    // Only direct equivalences are resolved here, because each list's first
                    // element is its smallest directly linked label. The chain merging below
                    // builds the full groups.
                    int label2 = label_equality[label1][0];
                    if (label1 != label2)
                        a_label[x, y] = label2;
                }
                
            //vytvoreni seznamu vsech labelu a pripraveni vektoru vektoru labelu
            List<int> labels = new List<int>(200);
            for (int o = 0; o < actual_label; o++)
            {
                labels.Add(o);
            }
            
            // z puvodni matice label_equality ziskani vektoru ktere se vyskytuji pod jednim labelem
            List<List<int>> n_label_equality = new List<List<int>>(20);
            n_label_equality.Clear();
            int nn_label_equality = -1;
           
            // Grows one group at a time by following equivalences transitively from the lowest
            // unassigned label, then removes every member from the pending list. Each label ends
            // up in exactly one group.
            while (labels.Count > 0)
            {
                int ord_label = labels[0];
                nn_label_equality++;
                // This adds the original equivalence list itself, not a copy, so the merge step
                // below also grows that entry of label_equality.
                n_label_equality.Add(label_equality[ord_label]);
                for (int i = 0; i < n_label_equality[nn_label_equality].Count; i++)
                {
                    int jord_label = n_label_equality[nn_label_equality][i];

                    foreach (int item2 in label_equality[jord_label])
                    {
                        if (!n_label_equality[nn_label_equality].Contains(item2))
                        {
                            n_label_equality[nn_label_equality].Add(item2);
                        }
                    }
                }
                n_label_equality[nn_label_equality].Sort();

                foreach (int item2 in n_label_equality[nn_label_equality])
                {
                    labels.Remove(item2);
                }
            }
            /* final list zprehledneni puvodniho spojeneho seznamu z list1*/
            List<TCluster> final_list = new List<TCluster>(20);
            for (int i = 0; i <= nn_label_equality; i++)
            {
                final_list.Add(new TCluster());
                
            }
            foreach (TCluster item in list1)
            {
                bool found = false;
                int found_index = -1;
                // Every provisional label belongs to exactly one group, so this search always
                // terminates with a valid index.
                while (!found)
                {
                    found_index++;
                    found = (n_label_equality[found_index].Contains(item.label));
                }
                final_list[found_index].Members.AddRange(item.Members);
                // A group holds pixels of one value only, because equivalences are recorded only
                // between equal neighbours. The last cluster's value is therefore the group's
                // value.
                final_list[found_index].nature = item.nature;
            }

            return final_list;
        }

        /// <summary>
        /// Dilate procedura vraci bitoveho pole
        /// </summary>
        /// <param name="bitAr_Pict">Vstupni bitove pole</param>
        /// <param name="width">sirka pole</param>
        /// <param name="height">vyska pole</param>
        /// <param name="iterations">pocet iteraci</param>
        /// <returns></returns>
        private BitArray BA_Dilate_4con(BitArray bitAr_Pict, int width, int height, ushort iterations)
        {
            //urcuje pocet nutnych topologickych spojeni pro 4 spojitost DILATE
            BitArray BA_trace = new BitArray(bitAr_Pict);
            BitArray BA_inresult = new BitArray(bitAr_Pict);
            int il, il2;
            for (int iter_count = 1; iter_count <= iterations; iter_count++)
            {
                // Every pass reads from a snapshot of the last result, so growth is exactly one
                // pixel per iteration.
                BA_trace = (BitArray)BA_inresult.Clone();
                for (ushort j = 1; j < height - 1; j++)
                    for (ushort i = 1; i < width - 1; i++)
                    {
                        il = j * width + i;
                        // Only interior pixels use all four neighbours. Edge rows and columns are
                        // handled below with three, and the four corners are never changed.
                        if (BA_trace[il + 1] || BA_trace[il + width] || BA_trace[il - 1] || BA_trace[il - width])
                        {
                            BA_inresult[il] = true;
                        }
                    }
                
                for (int i = 1; i < width - 1; i++)
                {
                    il = width * (height - 1) + i;

                    if (BA_trace[i + 1] || (BA_trace[i + width]) ||  (BA_trace[i - 1]))
                    {
                        BA_inresult[i] = true;
                    }
                    if (BA_trace[il + 1] || (BA_trace[il - width]) ||  (BA_trace[il - 1]))
                    {
                        BA_inresult[il] = true;
                    }
                }
                for (int j = 1; j < height - 1; j++)
                {
                    il = j * width;
                    il2 = il + width - 1;
                    if (BA_trace[il + 1] || (BA_trace[il + width]) ||  (BA_trace[il - width] ))
                    {
                        BA_inresult[il] = true;
                    }
                    if (BA_trace[il2 - 1] || (BA_trace[il2 + width]) || (BA_trace[il2 - width]) )
                    {
                        BA_inresult[il2] = true;
                    }
                }
            }
            return BA_inresult;
        }
        /// <summary>
        /// Erode procedura vraciji bitoveho pole
        /// </summary>
        /// <param name="bitAr_Pict">Vstupni bitove pole</param>
        /// <param name="width">sirka pole</param>
        /// <param name="height">vyska pole</param>
        /// <param name="iterations">pocet iteraci</param>
        /// <returns></returns>
        private BitArray BA_Erode_4con(BitArray bitAr_Pict, int width, int height, ushort iterations)
        {
            // 4 topologic reference
            BitArray BA_trace = new BitArray(bitAr_Pict);
            BitArray BA_inresult = new BitArray(bitAr_Pict);
            int il,il2;
            for (int iter_count = 1; iter_count <= iterations; iter_count++)
            {
                // As in dilation, each pass reads a snapshot, so shrinking is exactly one pixel
                // per iteration.
                BA_trace = new BitArray(BA_inresult);
                for (ushort j = 1; j < height -1 ; j++)
                    for (ushort i = 1; i < width -1 ; i++)
                    {
                        il = j * width + i;
                        if (!BA_trace[il + 1] || !BA_trace[il + width] || !BA_trace[il - 1] || !BA_trace[il - width])
                        {
                            BA_inresult[il] = false;
                        }
                    }
                for (int i = 1; i < width - 1; i++)
                {
                    il = width * (height - 1) + i;
                    if (!BA_trace[i + 1] || (!BA_trace[i + width]) ||  (!BA_trace[i - 1]))
                    {
                        BA_inresult[i] = false;
                    }
                    if (!BA_trace[il + 1] || (!BA_trace[il - width]) ||  (!BA_trace[il - 1]))
                    {
                        BA_inresult[il] = false;
                    }
                }
                for (int j = 1; j < height - 1; j++)
                {
                    il = j * width;
                    il2 = il + width - 1;
                    if (!BA_trace[il + 1] || (!BA_trace[il + width]) ||  (!BA_trace[il - width]) )
                    {
                        BA_inresult[il] = false;
                    }
                    if (!BA_trace[il2 - 1] || (!BA_trace[il2 + width]) || (!BA_trace[il2 - width]) )
                    {
                        BA_inresult[il2] = false;
                    }
                }
            

            }
            return BA_inresult;
        }
        /// <summary>
        /// Inverze hodnot bitoveho pole
        /// </summary>
        /// <param name="bitAr_Pict"></param>
        /// <returns></returns>
        private BitArray BA_Invert(BitArray bitAr_Pict)
        {
            BitArray inverted_BitAr = new BitArray(bitAr_Pict.Length);
            for (int i = bitAr_Pict.Length - 1; i >= 0; i--)
            {
                if (bitAr_Pict[i])
                {
                    inverted_BitAr[i] = false;
                }
                else
                {
                    inverted_BitAr[i] = true;
                }
            }
            return inverted_BitAr;
        }

        unsafe private Bitmap CreateBitmapFromBitArray(BitArray ba_img, int width, int height)
        {
            /* Bitoveho pole o rozmerech height*width
             * priprava bitoveho obrazu v 24bitovem eventuelne rgb systemu
             * BitArray BA_segmented_ba je jiz nadefinovana dimenze predpokladane bitove mapy */
            Bitmap original_bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            // The bit array must be exactly width*height bits, stored row-major.
            if (ba_img.Length != width * height) { throw new ArgumentException("CreateBitmapFromBitArray: velikost bitoveho pole a zadanych parametru nesouhlasi"); }
            
            BitmapData bmd = original_bitmap.LockBits(new Rectangle(0, 0, original_bitmap.Width, original_bitmap.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //setup for memory jumping to pointer
            byte* scan0 = (byte*)bmd.Scan0.ToPointer();
            int not_stride_idx;
            for (int y = 0; y < bmd.Height; y++)
            {
                for (int x = 0; x < bmd.Width; x++)
                {
                    not_stride_idx = y * width + x;
                    if (ba_img[not_stride_idx])
                    {
                        *scan0 = 255;//blue
                        *(scan0 + 1) = 255;//green
                        *(scan0 + 2) = 255;//red
                    }
                    else
                    {
                        *scan0 = 0;
                        *(scan0 + 1) = 0;
                        *(scan0 + 2) = 0;
                    }
                    // move 3 bytes to next pixel
                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bmd.Stride - bmd.Width * 3);
            }

            original_bitmap.UnlockBits(bmd);

            return original_bitmap;

        }
        unsafe private Bitmap CreateBitmapFromBitArray(Bitmap original, BitArray ba_img)
        {
            /* priprava sablony pro segmentaci
             * ze smerovaneho pole je VSTUP ve 2 stavovem importu*/
            int width = original.Width;
            int height = original.Height;
            //setup for memory jumping to pointer
            BitmapData bmd = original.LockBits(new Rectangle(0, 0, width, height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            byte* scan0 = (byte*)bmd.Scan0.ToPointer();
            int not_stride_idx;
            for (int y = 0; y < bmd.Height; y++)
            {
                for (int x = 0; x < bmd.Width; x++)
                {
                    not_stride_idx = y * width + x;
                    if (!ba_img[not_stride_idx])
                    {
                        //setup bitvector booleans
                        *scan0 = 0;//blue
                        *(scan0 + 1) = 0;//green
                        *(scan0 + 2) = 0;//red
                    }
                    // move 3 bytes to next pixel
                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bmd.Stride - bmd.Width * 3);
            }

            original.UnlockBits(bmd);

            return original;

        }

        /// <summary>
        /// Prubezny oriznuti z dolni strany obrazu bez zachovani "proporci" viz. Robo_Vis examples
        /// </summary>
        /// <param name="original">Original bitmap</param>
        /// <param name="horizont">horizontal cut</param>
        /// <returns>Cropped picture</returns>
        public Bitmap HorizontCut(Bitmap original, int horizont)
        {
            int row = original.Height - horizont;
            // Fails when the cut would remove every row.
            if (row <= 0) { throw new ArgumentException("Moc velky horizont"); }
            Bitmap croppedbitmap = original.Clone(new Rectangle(0, horizont, original.Width , row), original.PixelFormat);
            return croppedbitmap;
        }

       /// <summary>
       /// launcher pro konverzi do c1c2c3 prostredi barevneho 3D systemu
       /// </summary>
       /// <param name="original"></param>
       /// <returns></returns>
        unsafe public Bitmap ConvertToc1c2c3_LockBits(Bitmap original)
        {
            /*Konverze a moznost prohlednuti obrazku*/
            BitmapData bmd = original.LockBits(new Rectangle(0, 0, original.Width, original.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //setup for memory jumping to pointer
            byte* scan0 = (byte*)bmd.Scan0.ToPointer();
            byte red = 0;
            byte green = 0;
            byte blue = 0;
            byte max = 0;
            for (int y = 0; y < bmd.Height; y++)
            {
                for (int x = 0; x < bmd.Width; x++)
                {
                    //get actuall rgb values
                    blue = *scan0;
                    green = *(scan0 + 1);
                    red = *(scan0 + 2);

                    //c1
                    max = Math.Max(green, blue);
                    if (max == 0)
                        *scan0 = 255;
                    else             
                        *scan0 = (byte)(Math.Round((162.4203822 * (Math.Atan2(red, max)))));

                    //c2
                    max = Math.Max(blue, red);
                    if (max == 0)
                        *(scan0 + 1)=255;
                    else 
                    *(scan0 + 1) = (byte)(Math.Round((162.4203822 * (Math.Atan2(green, max)))));

                    //c3   
                    max = Math.Max(red, green);
                    if (max == 0)
                        *(scan0 + 2) = 255;
                    else 
                    *(scan0 + 2) = (byte)(Math.Round((162.4203822 * (Math.Atan2(blue, max)))));

                    // move 3 bytes to next pixel
                    scan0 += 3;
                }
                // move bytes to next line
                scan0 += (bmd.Stride - bmd.Width * 3);
            }

            original.UnlockBits(bmd);

            return original;
        }

        /// <summary>
        /// Vykresleni usecky smeru cesty
        /// </summary>
        /// <param name="original">Bitmapa na kterou bude usecka kreslena</param>
        /// <param name="angle">Uhel normalovaneho vektoru</param>
        /// <returns>Bitmapa s vykreslenym normalovanym vektorem (predpokladany tj. zmena fce)</returns>
        unsafe private Bitmap Draw_Angle_Lockbits(Bitmap original, double angle)
        {

            BitmapData bmd = original.LockBits(new Rectangle(0, 0, original.Width, original.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int width = original.Width;
            int height = original.Height;
            int middle = width / 2;
            int delta;
            //setup for memory jumping to pointer
            byte* scan0 = (byte*)bmd.Scan0.ToPointer();
            // Starts at the centre of the last row, so drawing begins at the bottom centre and
            // moves upward one stride per row up to the first row.
            scan0 += (bmd.Stride * (height - 1));
            scan0 += (middle * 3);
            for (int y = height - 1; y >= 0; y--)
            {
                // Row offset grows with distance from the bottom edge; the extra 5 starts the line
                // slightly off the centre column. Once the offset reaches half the width the loop
                // stops, so steep angles draw only a short segment.
                delta = (int)((y - height - 5) * Math.Tan(angle));
                if (Math.Abs(delta) >= middle){ delta = (int)(Math.Round(width / 2.00));break; }
                scan0 -= (delta * 3);
                //draw red   x x 
                *scan0 = 0;
                *(scan0 + 1) = 0;
                *(scan0 + 2) = 255;
                scan0 -= 3;
                *scan0 = 0;
                *(scan0 + 1) = 0;
                *(scan0 + 2) = 255;
                // Undoes the sideways shift and the extra pixel step, so every row is measured
                // again from the same centre column.
                scan0 += ((delta+1) * 3);
                scan0 -= bmd.Stride;
            }
            original.UnlockBits(bmd);
            return original;
        }
        /// <summary>
        /// Funkce pro extrakci uhlu 2doctor
        /// </summary>
        /// <param name="bitAr_Pict">Bitove pole</param>
        /// <param name="width">Sirka z leva doprava</param>
        /// <param name="height">Vyska zlozena z vice radku</param>
        /// <returns>Smer vektoru cesty</returns>
        private double Direction_Extraction(BitArray bitAr_Pict, int width, int height)
        {
            // Nine fixed ray angles from +60 to -60 degrees. The returned heading is a weighted
            // mean of these, so it always lies within that range.
            double[] RangleT = { 
                              (Math.PI) / 3.00, 
                              (Math.PI) / 4.00, 
                              (Math.PI) / 6.00, 
                              (Math.PI) / 12.00,
                              0,
                              -(Math.PI) / 12.00,
                              -(Math.PI) / 6.00,
                              -(Math.PI) / 4.00,
                              -(Math.PI) / 3.00
                              };
            double[] Zangle = new double[RangleT.Length];
            double angler = 0;
            double powerI = 3;
            double denou_stor = 0;
            int dt, ib, jb, bindex;
            int abs_dt;
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < RangleT.Length; i++)
                {
                    
                        // For each candidate angle this samples one pixel per row, walking upward
                        // from the bottom centre along that ray. Rays that leave the half-width
                        // band skip the row. For example, at pi/4 and j = 10 the sample is 10
                        // pixels right of the centre.
                        dt = (int)Math.Round((j * Math.Tan(RangleT[i])));
                        abs_dt = Math.Abs(dt);
                        if (abs_dt < (width / 2))
                        {
                            ib = width / 2 + dt;
                            jb = height - 1 - j;
                            bindex = jb * width + ib;
                            Zangle[i] = Zangle[i] + Convert.ToDouble(bitAr_Pict[bindex]);

                        }
                }
            }
            for (int i = 0; i < RangleT.Length; i++)
            {
                // Cubing the hit counts makes the rays with the most road pixels dominate the
                // weighted mean. Counts of 10 and 20 weigh 1000 and 8000.
                Zangle[i] = Math.Pow(Zangle[i], powerI);

                angler += (RangleT[i] * Zangle[i]);
                denou_stor += (Zangle[i]);
            }

            // If no ray hits any road pixel, the denominator is zero and the result is NaN.
            // Callers compare the result against 1000 before drawing.
            angler = (angler / denou_stor);
            return angler;
        }
        /// <summary>
        /// prekopirovani dalsiho jmena obrazku a tvorba jmena dalsiho
        /// </summary>
        private void get_next_picture_name()
        {
            act_picture_name = next_picture_name;
            // The name is expected to be three characters followed by digits, for example
            // "img0041.jpg", which becomes "img0042.jpg". The number is padded to 4 digits; a
            // name whose number is missing or does not fit in an Int16 counts as 0.
            act_picture_name = act_picture_name.Remove(act_picture_name.LastIndexOf("."));
            string act_pic_num=act_picture_name.Substring(Math.Min(3, act_picture_name.Length));
            Int16.TryParse(act_pic_num, out short act_pic_int);
            string next_pic_num = (act_pic_int + 1).ToString();
            if (next_pic_num.Length == 3) next_pic_num = "0" + next_pic_num;
            else if (next_pic_num.Length == 2) next_pic_num = "00" + next_pic_num;
            else if (next_pic_num.Length == 1) next_pic_num = "000" + next_pic_num;
            next_picture_name = "img" + next_pic_num + ".jpg";
        }

        /// <summary>
        /// priprava pro vypis vsech mezivypoctu
        /// </summary>
        /// <param name="Left"></param>
        /// <param name="Right"></param>
        /// <returns></returns>
        unsafe private Bitmap Merge_Bitmaps(Bitmap Left, Bitmap Right)
        {

            // The result is stacked vertically and takes its width from Left. Right must be no
            // wider than Left.
            Bitmap canvas=new Bitmap(Left.Width,Left.Height+Right.Height,PixelFormat.Format24bppRgb);

            BitmapData bdcanvas = canvas.LockBits(new Rectangle(0, 0, canvas.Width, canvas.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            BitmapData bdleft = Left.LockBits(new Rectangle(0, 0, Left.Width, Left.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            BitmapData bdright = Right.LockBits(new Rectangle(0, 0, Right.Width, Right.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //setup for memory jumping to pointer
            byte* scan0left = (byte*)bdleft.Scan0.ToPointer();
            byte* scan0right = (byte*)bdright.Scan0.ToPointer();
            byte* scan0canvas = (byte*)bdcanvas.Scan0.ToPointer();
            //output: S|S(original/modi) 
            //input: first bitmapa: canvas
            //input: first Left: segmented,HC_image 
            //input: first  right: original,modified,(single bitmap)

            for (int y = 0; y < bdleft.Height; y++)
            {
                for (int x = 0; x < bdleft.Width; x++)
                {

                        *scan0canvas = *scan0left;//blue
                        *(scan0canvas + 1) = *(scan0left + 1);//green
                        *(scan0canvas + 2) = *(scan0left + 2);//red
    
                        // move 3 bytes to next pixel
                        scan0canvas += 3;
                        scan0left += 3;
                 }
                // move bytes to next line
                scan0canvas += (bdcanvas.Stride - bdcanvas.Width * 3);
                scan0left += (bdleft.Stride - bdleft.Width * 3);
            }
            
            for (int y = 0; y < bdright.Height; y++)
            {
                for (int x = 0; x < bdright.Width; x++)
                {
                    {
                        *scan0canvas = *scan0right;//blue
                        *(scan0canvas + 1) = *(scan0right + 1);//green
                        *(scan0canvas + 2) = *(scan0right + 2);//red
                    }
                    // move 3 bytes to next pixel
                    scan0canvas += 3;
                    scan0right += 3;
                }
                // move bytes to next line
                scan0canvas += (bdcanvas.Stride - bdcanvas.Width * 3);
                scan0right += (bdright.Stride - bdright.Width * 3);
            }

            //unlock bitmaps
            Left.UnlockBits(bdleft);
            Right.UnlockBits(bdright);
            canvas.UnlockBits(bdcanvas);

            return canvas;

        }

        private void butt_initialize_Click(object sender, EventArgs e)
        {
            Initialize_Robot_Vision();
        }
        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        private void LoadPicture_ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            openFD.Title = "Choose an Image";
            openFD.Filter = "Bitmap Files (*)|*.bmp;*.gif;*.jpg";
            openFD.InitialDirectory = path;

            System.Windows.Forms.DialogResult result = openFD.ShowDialog();


            if (result == DialogResult.OK)
            {

                //read and display all


                string way_act_picture = openFD.FileName;
                // Keeps everything up to and including the last directory separator, so the
                // directory path keeps its trailing separator.
                path = openFD.FileName.Remove(openFD.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                next_picture_name = openFD.SafeFileName;
                get_next_picture_name();
                pictureBoxL.Image = Bitmap.FromFile(way_act_picture);
            }
        }
        
        /// <summary>
        /// ulozi vsechno nahrane do detailniho outputu
        /// </summary>
        private void savePictureToolStripMenuItem_Click(object sender, EventArgs e)
        {

            saveFD.Title = "Choose path and root name for images";
            saveFD.Filter = "Bitmap Files (*)|*.bmp;*.gif;*.jpg";

            System.Windows.Forms.DialogResult result = saveFD.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Only the folder of the chosen file is used; files are named from the current
                // image name plus the stage suffix.
                string path = saveFD.FileName.Remove(saveFD.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);

                if (pictureBoxL.Image != null) pictureBoxL.Image.Save((path + act_picture_name + "_1_orig.bmp"), ImageFormat.Bmp);
                if (bmp_horizon != null) bmp_horizon.Save((path + act_picture_name + "_2_horizont.bmp"), ImageFormat.Bmp);
                if (bmp_c1c2c3 != null) bmp_c1c2c3.Save((path + act_picture_name + "_3_c1c2c3.bmp"), ImageFormat.Bmp);
                if (bmp_segmented != null) bmp_segmented.Save((path + act_picture_name + "_4_segm.bmp"), ImageFormat.Bmp);
                if (bmp_postproc != null) bmp_postproc.Save((path + act_picture_name + "_5_post.bmp"), ImageFormat.Bmp);
                if (pictureBoxP.Image != null) pictureBoxP.Image.Save((path + act_picture_name + "_6_direc.bmp"), ImageFormat.Bmp);
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (pictureBoxL.Image != null && System.IO.File.Exists(path + next_picture_name))
            {
                pictureBoxL.Image = Bitmap.FromFile(path + next_picture_name);
                Robot_Vision_MAIN();
                label2.Text = "Name: " + act_picture_name;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Runs two frames, re-initialising on each one instead of tracking across frames.
            for (int i = 1; i < 3; i++)
            {
                if (!System.IO.File.Exists(path + next_picture_name)) break;
                pictureBoxL.Image = Bitmap.FromFile(path + next_picture_name);
                Initialize_Robot_Vision();
                get_next_picture_name();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {

            if (pictureBoxL.Image != null)
            {
                int w = pictureBoxL.Image.Width;
                int h = pictureBoxL.Image.Height;
                // Debug aid that draws every candidate angle on a white image; the button is
                // hidden in the designer.
                BitArray throwit = new BitArray(w * h, true);
                Bitmap useless = CreateBitmapFromBitArray(throwit, w, h);
                useless = Draw_Angle_Lockbits(useless, (0 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (3 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (-3 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (4 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (-4 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (2 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (-2 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (1 / 12.0 * Math.PI));
                useless = Draw_Angle_Lockbits(useless, (-1 / 12.0 * Math.PI));
                pictureBoxP.Image = useless;
            }
        }

    }
}
