/*
 * Builds a fixed table of named regions (islands, provinces, territories), each with a latitude, a
 * longitude and a view-scale window, and draws those names as centred text labels over a map. The
 * constructor runs SetUpData, which passes every record through AddProvinceRec; that method turns
 * latitude and longitude into a unit-sphere point and appends the record to a growable array, with
 * ProvinceArrayLast counting the filled slots. Draw places labels by sending the stored 3D point
 * through the view's ProjectTo2D. DrawDetailed ignores that point and maps degrees straight to
 * pixels with cOneDegree. Both skip labels that are too far in longitude from the view centre,
 * outside their scale window, or off the drawing area.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;


namespace TelvoTor
{
    internal class ProvinceNames
    {
        /// <summary>
        /// Degrees-to-radians factor (pi / 180), applied to Latitude and Longitude before Math.Sin
        /// and Math.Cos.
        /// </summary>
        private const double ConvRad = 0.017453292519943295;
        /// <summary>
        /// Pixels per degree per unit of View.Scale in DrawDetailed. At Scale 500, one degree spans
        /// 500 * 0.12 = 60 pixels.
        /// </summary>
        private const double cOneDegree = 0.12;

        /// <summary>
        /// One label entry. Being a struct, it is copied into AddProvinceRec and again into the
        /// array, so every field is stored by value.
        /// </summary>
        public struct ProvinceRec
        {
            public string Name;
            /// <summary>
            /// Degrees, north positive. DrawDetailed also reads this and Longitude directly, so
            /// they must stay in degrees.
            /// </summary>
            public float Latitude;
            public float Longitude;
            public float MinScale;  //Controls appearance based on view scale  
            /// <summary>
            /// Upper bound of the scale window, tested against View.Scale / 100 the same way as
            /// MinScale. Every entry here uses 100, so a label is hidden only after Scale passes
            /// 10000.
            /// </summary>
            public float MaxScale;
            /// <summary>
            /// X, Y and Z are always overwritten by AddProvinceRec, so values a caller sets here
            /// are discarded. Draw reads them; DrawDetailed does not.
            /// </summary>
            public float X;
            public float Y;
            public float Z;
         }

        /// <summary>
        /// Capacity grows in steps of 1024. Only the first ProvinceArrayLast slots hold real
        /// entries, and the rest stay default, so loops must stop at ProvinceArrayLast rather than
        /// Length.
        /// </summary>
        internal ProvinceRec[] ProvinceArray;
        /// <summary>
        /// Number of stored entries, which is also the index the next AddProvinceRec call writes
        /// to.
        /// </summary>
        internal int ProvinceArrayLast;

        /// <summary>
        /// The table is filled entirely at construction. If an allocation fails, a message box is
        /// shown and the object keeps only the entries added before the failure.
        /// </summary>
        public ProvinceNames()
        {
            SetUpData();
        }

        /// <summary>
        /// Fills in the unit-sphere coordinates on its own copy of Rec, stores that copy, and
        /// returns false only when allocating or growing the array fails. SetUpData stops adding
        /// entries on the first false.
        /// </summary>
        internal bool AddProvinceRec(ProvinceRec Rec)
        {
            double SinLat;
            double CosLat;
            double SinLong;
            double CosLong;

            // The array is allocated lazily on the first call, which also resets the count to
            // zero.
            if (ProvinceArray == null)
            {
                ProvinceArrayLast = 0;
                try
                {
                    ProvinceArray = new ProvinceRec[1024];
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Not enough memory for the Province Names arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Sine and cosine of both angles are taken once in double precision. The results are
            // narrowed to float only when stored.
            SinLat = Math.Sin(Rec.Latitude * ConvRad);
            CosLat = Math.Cos(Rec.Latitude * ConvRad);
            SinLong = Math.Sin(Rec.Longitude * ConvRad);
            CosLong = Math.Cos(Rec.Longitude * ConvRad);

            // Unit vector with Y along the polar axis and Z toward longitude 0 on the equator. Lat
            // 0, long 0 gives (0, 0, 1); lat 0, long 90 gives (1, 0, 0); lat 90 gives (0, 1, 0).
            Rec.X = (float)(SinLong * CosLat);
            Rec.Y = (float)(SinLat);
            Rec.Z = (float)(CosLong * CosLat);

            // Writing before incrementing works because the growth check below always leaves at
            // least one free slot for the next call.
            ProvinceArray[ProvinceArrayLast] = Rec;
            ProvinceArrayLast++;

            // Grows once the next write would land in the last slot. With Length 1024, the 1023rd
            // add makes ProvinceArrayLast 1023; 1024 >= 1024 triggers a resize to 2048, and
            // Array.Resize keeps the existing entries.
            if (ProvinceArrayLast + 1 >= ProvinceArray.Length)
            {
                try
                {
                    Array.Resize<ProvinceRec>(ref ProvinceArray, ProvinceArray.Length + 1024);
                }
                catch (Exception ex)
                {
                    // On this path the record has already been stored and counted, so the entry is
                    // kept even though false is returned.
                    MessageBox.Show("Not enough memory to resize the Province arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each block starts from a fresh record, sets name, position and scale window, and adds
        /// it. The first failed add ends the method, so later entries are never loaded. Entry order
        /// is also drawing order.
        /// </summary>
        private void SetUpData()
        {
            ProvinceRec Rec;

            // new ProvinceRec() resets every field, including X, Y and Z, before the next entry's
            // values are assigned.
            Rec = new ProvinceRec();

            //China

            Rec.Name = "HAINAN IS.";
            Rec.Latitude = 19.133116F;
            Rec.Longitude = 109.69818F;
            // A label shows only while View.Scale / 100 is at least MinScale; for example, Scale
            // 400 gives 4, which is the lowest scale at which this label appears.
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            // Re-creating Rec for each entry keeps one entry's values from carrying over into the
            // next.
            Rec = new ProvinceRec();
            Rec.Name = "TIBET";
            Rec.Latitude = 30.41516F;
            Rec.Longitude = 87.56534F;
            Rec.MinScale = 1.5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Indonesia
            // "BALI", "BORNEO","CELEBES", "JAVA", "NEW GUINEA", "SUMATRA", "TIMOR"

            Rec = new ProvinceRec();
            Rec.Name = "BALI";
            Rec.Latitude = -8.1657992F;
            Rec.Longitude = 115.244835F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "BORNEO";
            Rec.Latitude = -0.4036294F;
            Rec.Longitude = 113.7256391F;
            Rec.MinScale = 2F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "CELEBES";
            Rec.Latitude = -1.7054349F;
            Rec.Longitude = 120.4771599F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "JAVA";
            Rec.Latitude = -7.3946701F;
            Rec.Longitude = 111.9374694F;
            Rec.MinScale = 6F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NEW GUINEA";
            Rec.Latitude = -3.774365F;
            Rec.Longitude = 137.980026F;
            Rec.MinScale = 2.7F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SUMATRA";
            Rec.Latitude = -1.0973445F;
            Rec.Longitude = 102.5580139F;
            Rec.MinScale = 2.5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "TIMOR";
            Rec.Latitude = -9.4233055F;
            Rec.Longitude = 124.503118F;
            Rec.MinScale = 7F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Japan
            // "HOKKAIDO", "HONSHU", "KURIL IS.", "KYUSHU", "SHIKOKU"

            Rec = new ProvinceRec();
            Rec.Name = "HONSHU";
            Rec.Latitude = 35.6212502F;
            Rec.Longitude = 137.9623108F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "HOKKAIDO";
            Rec.Latitude = 43.218826F;
            Rec.Longitude = 143.089508F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "KURIL IS.";
            Rec.Latitude = 45.6200714F;
            Rec.Longitude = 149.1474152F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "KYUSHU";
            Rec.Latitude = 32.3010979F;
            Rec.Longitude = 131.0663486F;
            Rec.MinScale = 6F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SHIKOKU";
            Rec.Latitude = 33.8996124F;
            Rec.Longitude = 133.8525543F;
            Rec.MinScale = 7F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Philippines
            // "CEBU", "LUZON", "MINDANAO", "MINDORO", "NEGROS", "PALAWAN", "PANAY", "SAMAR"

            Rec = new ProvinceRec();
            Rec.Name = "LUZON";
            Rec.Latitude = 17.2088375F;
            Rec.Longitude = 121.2005722F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "CEBU";
            Rec.Latitude = 10.464124F;
            Rec.Longitude = 123.7975007F;
            Rec.MinScale = 8F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "MINDANAO";
            Rec.Latitude = 7.8680934F;
            Rec.Longitude = 125.0651425F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "MINDORO";
            Rec.Latitude = 12.9955018F;
            Rec.Longitude = 121.0037423F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NEGROS";
            Rec.Latitude = 9.7231677F;
            Rec.Longitude = 122.675185F;
            Rec.MinScale = 7F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "PALAWAN";
            Rec.Latitude = 10.1251123F;
            Rec.Longitude = 118.9427512F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "PANAY";
            Rec.Latitude = 11.1359791F;
            Rec.Longitude = 122.4589305F;
            Rec.MinScale = 4F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SAMAR";
            Rec.Latitude = 11.8516617F;
            Rec.Longitude = 125.0823117F;
            // 14 is the highest MinScale in the table, so this label needs View.Scale of at least
            // 1400 before it appears.
            Rec.MinScale = 14F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Russia
            // "KAMCHATKA", "SAKHALIN", "SIBERIA",

            Rec = new ProvinceRec();
            Rec.Name = "KAMCHATKA";
            Rec.Latitude = 56.3157234F;
            Rec.Longitude = 159.225006F;
            Rec.MinScale = 2F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SAKHALIN";
            Rec.Latitude = 49.9932976F;
            Rec.Longitude = 143.048111F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SIBERIA";
            Rec.Latitude = 62.451687F;
            Rec.Longitude = 90.6439819F;
            // MinScale 1 makes this label visible from View.Scale 100 upward, the lowest threshold
            // used here.
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Australia
            // "NEW SOUTH WALES", "NORTHERN TERR.", "QUEENSLAND", "SOUTH AUSTRALIA", "TASMANIA", "VICTORIA","WESTERN AUSTRALIA"
             
            Rec = new ProvinceRec();
            // Every Australian entry uses MinScale 1, so all of them appear together at the same
            // zoom.
            Rec.Name = "NEW SOUTH WALES";
            Rec.Latitude = -31.3359469F;
            Rec.Longitude = 150.3176425F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NORTHERN TERR.";
            Rec.Latitude = -19.3423253F;
            Rec.Longitude = 134.9036664F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "QUEENSLAND";
            Rec.Latitude = -21.7612735F;
            Rec.Longitude = 145.2996884F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SOUTH AUSTRALIA";
            Rec.Latitude = -28.5839935F;
            Rec.Longitude = 134.8023525F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "TASMANIA";
            Rec.Latitude = -42.2813072F;
            Rec.Longitude = 146.585464F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "VICTORIA";
            Rec.Latitude = -36.2366028F;
            Rec.Longitude = 145.1370201F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "WESTERN AUSTRALIA";
            Rec.Latitude = -24.8490181F;
            Rec.Longitude = 122.3844757F;
            Rec.MinScale = 1F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Italy
            //SARDINIA, SICILY

            Rec = new ProvinceRec();
            Rec.Name = "SARDINIA";
            Rec.Latitude = 40.10426F;
            Rec.Longitude = 9.03506279F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SICILY";
            Rec.Latitude = 37.6195946F;
            Rec.Longitude = 14.0874052F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Portugal
            //AZORES

            Rec = new ProvinceRec();
            Rec.Name = "AZORES";
            Rec.Latitude = 38.8128967F;
            Rec.Longitude = -27.3292484F;
            Rec.MinScale = 2F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Spain
            //CANARY ISLANDS

            Rec = new ProvinceRec();
            Rec.Name = "CANARY ISLANDS";
            Rec.Latitude = 28.7171097F;
            Rec.Longitude = -15.2847915F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Ukraine
            //CRIMEA

            Rec = new ProvinceRec();
            Rec.Name = "CRIMEA";
            Rec.Latitude = 45.58626F;
            Rec.Longitude = 33.8591728F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //England
            //ENGLAND, 

            Rec = new ProvinceRec();
            Rec.Name = "ENGLAND";
            Rec.Latitude = 54.2274551F;
            Rec.Longitude = -1.9307543F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Ireland
            //NO. IRELAND

            Rec = new ProvinceRec();
            Rec.Name = "NO. IRELAND";
            Rec.Latitude = 54.7410316F;
            Rec.Longitude = -6.7393761F;
            Rec.MinScale = 9F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Scotland
            //SCOTLAND

            Rec = new ProvinceRec();
            Rec.Name = "SCOTLAND";
            Rec.Latitude = 57.143173F;
            Rec.Longitude = -3.996198F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Wales
            //WALES

            Rec = new ProvinceRec();
            Rec.Name = "WALES";
            Rec.Latitude = 51.98962402F;
            Rec.Longitude = -3.449948311F;
            Rec.MinScale = 5F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            //Canada provinces /territories and associated islands

            Rec = new ProvinceRec();
            Rec.Name = "ALBERTA";
            Rec.Latitude = 52.1995354F;
            Rec.Longitude = -114.4681091F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "BRIT. COLUMBIA";
            Rec.Latitude = 52.1264953F;
            Rec.Longitude = -123.7625656F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "MANITOBA";
            Rec.Latitude = 53.3622093F;
            Rec.Longitude = -97.283539F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NEW BRUNSWICK";
            Rec.Latitude = 46.9219894F;
            Rec.Longitude = -65.0961609F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NEWFOUNDLAND";
            Rec.Latitude = 54.5490227F;
            Rec.Longitude = -59.3374252F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NORTHWEST TERR.";
            Rec.Latitude = 62.5005760F;
            Rec.Longitude = -120.6273956F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NOVA SCOTIA";
            Rec.Latitude = 45.0585022F;
            Rec.Longitude = -62.5908356F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "NUNAVUT TERR.";
            Rec.Latitude = 65.3980637F;
            Rec.Longitude = -99.3086243F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "ONTARIO";
            Rec.Latitude = 50.6648254F;
            Rec.Longitude = -87.4772644F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "PRINCE EDWARD IS.";
            Rec.Latitude = 46.2975273F;
            Rec.Longitude = -62.7285385F;
            // Unlike the other Canadian entries, which use 3, this one waits until View.Scale
            // reaches 700.
            Rec.MinScale = 7F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return;

            Rec = new ProvinceRec();
            Rec.Name = "QUEBEC";
            Rec.Latitude = 47.8393669F;
            Rec.Longitude = -74.2380753F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "SASKATCHEWAN";
            Rec.Latitude = 52.0832214F;
            Rec.Longitude = -106.4111555F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            Rec = new ProvinceRec();
            Rec.Name = "YUKON TERR.";
            Rec.Latitude = 62.94594F;
            Rec.Longitude = -135.777969F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;
            if (!AddProvinceRec(Rec))
                return; 

            // Here Longitude is set before Latitude. The order does not matter, because
            // AddProvinceRec reads both only after all fields are assigned.
            Rec = new ProvinceRec();
            Rec.Name = "GALAPAGOS IS.";
            Rec.Longitude = -89.7660867F;
            Rec.Latitude = 0.0090079F;
            Rec.MinScale = 3F;
            Rec.MaxScale = 100F;

            // The result is not checked because this is the last entry; the method ends either
            // way.
            AddProvinceRec(Rec);
        }

        /// <summary>
        /// Draws labels for the globe view. The precomputed unit vector goes through
        /// View.ProjectTo2D, and the result is offset from the centre of a Width by Height area.
        /// </summary>
        internal void Draw(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width)
        {
            // Halving by shift gives the integer centre of the area; a width of 801 gives X0 =
            // 400.
            int Y0 = Height >> 1;
            int X0 = Width >> 1;
            int X;
            int Y;
            // These two vectors are created once and reused for every entry. ProvinceView is
            // refilled per label, and ProjectTo2D writes into View2d by ref.
            Vector3 View2d = new Vector3();
            Vector3 ProvinceView = new Vector3();
            double RelativeScale;

            // The brush and the 12-pixel font are created per call, and the finally block disposes
            // them even if measuring or drawing throws.
            SolidBrush DrawBrush = new SolidBrush(Color.Black);
            Font DrawFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);
            // Converts the view scale to the same units as MinScale and MaxScale; Scale 400 gives
            // 4.
            RelativeScale = View.Scale / 100;
            try
            {
                for (int i = 0; i < this.ProvinceArrayLast; i++)
                {
                    ProvinceRec Rec = ProvinceArray[i];
                    // A label is dropped when its longitude is more than 70 degrees from the view
                    // centre (-SpinLong), which keeps labels on the far side of the globe from
                    // being drawn through it.
                    if ((Utility.LongitudeApart(-View.SpinLong, Rec.Longitude) > 70)
                       |(RelativeScale < Rec.MinScale)
                       | (RelativeScale > Rec.MaxScale))
                        continue;
                    // The stored unit-sphere coordinates are copied into the vector type that
                    // ProjectTo2D takes.
                    ProvinceView.X = Rec.X;
                    ProvinceView.Y = Rec.Y;
                    ProvinceView.Z = Rec.Z;
                    View.ProjectTo2D(ProvinceView, ref View2d);
                    // Projected coordinates are subtracted from the centre on both axes. On an
                    // 800x600 area, View2d (10, -20) lands at screen (390, 320).
                    X = (int)Math.Round((double)(X0 - View2d.X));
                    Y = (int)Math.Round((double)(Y0 - View2d.Y));
                    // The bounds are inclusive, so a label whose centre sits exactly on the right
                    // or bottom edge is still drawn, only partly visible.
                    if (((X >= 0) && (Y >= 0) && (X <= Width) && (Y <= Height)))
                    {
                        // The label is centred on its point by subtracting half its measured size,
                        // truncated to int; an 80x14 name at (390, 320) is drawn from (350, 313).
                        SizeF NameSize = DrawGraphics.MeasureString(Rec.Name, DrawFont);
                        DrawGraphics.DrawString(Rec.Name, DrawFont, DrawBrush, (float)(X - (int)(NameSize.Width / 2)), (float)(Y - (int)(NameSize.Height / 2)));
                    }
                }
            }
            finally
            {
                DrawBrush.Dispose();
                DrawFont.Dispose();
            }

        }

        /// <summary>
        /// Draws labels for the detailed view with a flat linear mapping. Offsets are degrees from
        /// the view centre times View.Scale times cOneDegree. The stored X, Y and Z are not used,
        /// and the font is 14 pixels instead of 12.
        /// </summary>
        internal void DrawDetailed(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width)
        {
            int Y0 = Height >> 1;
            int X0 = Width >> 1;
            int X;
            int Y;
            double RelativeScale;

            SolidBrush DrawBrush = new SolidBrush(Color.Black);
            Font DrawFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
            RelativeScale = View.Scale / 100;
            try
            {
                for (int i = 0; i < this.ProvinceArrayLast; i++)
                {
                    ProvinceRec Rec = ProvinceArray[i];
                    // The longitude test here is the plain absolute difference, not
                    // Utility.LongitudeApart, so it is not wrapped at +/-180: a centre of 170 and
                    // a label at -175 are 345 apart, and that label is skipped.
                    if ((Math.Abs(-View.SpinLong - Rec.Longitude) > 70)
                       || (RelativeScale < Rec.MinScale)
                       || (RelativeScale > Rec.MaxScale))
                        continue;
                    double dX;
                    double dY;
                    // The view centre's longitude is -View.SpinLong, matching the filter above. A
                    // label 2 degrees east of the centre at Scale 500 sits 2 * 500 * 0.12 = 120
                    // pixels right of it.
                    dX = (Rec.Longitude - -View.SpinLong) * View.Scale * cOneDegree;
                    // Latitude is measured from View.SpinLat without negation, unlike longitude.
                    dY = (Rec.Latitude-View.SpinLat) * View.Scale * cOneDegree;
                    // East adds to X, and north subtracts from Y because screen Y grows downward.
                    // The example above lands at (X0 + 120, Y0) for a label on the centre
                    // latitude.
                    X = (int)Math.Round((double)(X0 + dX));
                    Y = (int)Math.Round((double)(Y0 - dY));
                    // The same inclusive on-screen test as in Draw. Scale-filtered labels that map
                    // outside the area are skipped rather than clipped.
                    if (((X >= 0) && (Y >= 0) && (X <= Width) && (Y <= Height)))
                    {
                        // The label is centred on its mapped point the same way as in Draw, with
                        // half the measured size truncated before subtracting.
                        SizeF NameSize = DrawGraphics.MeasureString(Rec.Name, DrawFont);
                        DrawGraphics.DrawString(Rec.Name, DrawFont, DrawBrush, (float)(X - (int)(NameSize.Width / 2)), (float)(Y - (int)(NameSize.Height / 2)));
                    }
                }
            }
            finally
            {
                // Both GDI+ objects are released here on every exit, including when DrawString
                // throws.
                DrawBrush.Dispose();
                DrawFont.Dispose();
            }

        }

    }
}
