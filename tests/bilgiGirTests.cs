/*
 * Drives the bilgiGir form as a user would: each test finds controls by name, fills fields and
 * clicks buttons. A timer meanwhile closes any message box the code shows and records its caption.
 * The tests then check the rows in the database, read directly through SQLite, and which panels
 * are enabled. Helpers chain in the order the form needs: kuaforGir registers the salon, persEkle
 * adds staff, and ikiPersonelleTamamla finishes with two of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace kuaforTakip.Tests
{
    // The form and connection as the program joins them, on dataKuafor.accdb beside the test host.
    public class bilgiGirTests
    {
        /// <summary>
        /// Both the form code and satirlar use this one path, so the tests see exactly what the
        /// program stored.
        /// </summary>
        static readonly string veritabani = Path.Combine(Application.StartupPath, "dataKuafor.accdb");

        public bilgiGirTests()
        {
            // xUnit builds a new instance for every test, so each test starts with no database
            // file; File.Delete does nothing when the file is absent.
            File.Delete(veritabani);
        }

        // Captions of the message boxes that the code showed; each is closed from a timer.
        readonly List<string> kutular = new List<string>();

        /// <summary>
        /// Searching all children reaches controls nested inside panels; Single throws if the name
        /// is missing or repeated.
        /// </summary>
        static T bul<T>(Form form, string ad) where T : Control
        {
            return (T)form.Controls.Find(ad, true).Single();
        }

        /// <summary>
        /// A message box is modal and blocks isi, but it runs its own message loop, so this timer
        /// still ticks every 200 ms and closes every open form except bilgiGir. Disposing it in
        /// finally stops it from touching later steps.
        /// </summary>
        void kutuKapatarak(Action isi)
        {
            var zamanlayici = new Timer { Interval = 200 };
            zamanlayici.Tick += (s, e) =>
            {
                // ToList copies the list first, because closing a form changes OpenForms while it
                // is being enumerated.
                foreach (Form kutu in Application.OpenForms.Cast<Form>().Where(f => !(f is bilgiGir)).ToList())
                {
                    kutular.Add(kutu.Text);
                    kutu.Close();
                }
            };
            zamanlayici.Start();
            try { isi(); }
            finally { zamanlayici.Dispose(); }
        }

        void tikla(Form form, string ad)
        {
            kutuKapatarak(() => bul<Button>(form, ad).PerformClick());
        }

        /// <summary>
        /// The hours 9 and 18 come back in the Kuafor row and in Takip; the form stays open and the
        /// caller disposes it.
        /// </summary>
        bilgiGir kuaforGir(string ad, string sifre, string persSayisi)
        {
            var form = new bilgiGir();
            form.Show();
            bul<NumericUpDown>(form, "nmAcilis").Value = 9;
            bul<NumericUpDown>(form, "nmKapanis").Value = 18;
            bul<TextBox>(form, "txtKuaforAd").Text = ad;
            bul<TextBox>(form, "txtKuaforSifre").Text = sifre;
            bul<TextBox>(form, "txtPersSayisi").Text = persSayisi;
            tikla(form, "btnKuaforGir");
            return form;
        }

        /// <summary>
        /// This works only after kuaforGir has enabled the staff panel.
        /// </summary>
        void persEkle(Form form, string ad, string soyad)
        {
            bul<TextBox>(form, "txtAd").Text = ad;
            bul<TextBox>(form, "txtSoyad").Text = soyad;
            tikla(form, "btnPersEkle");
        }

        bilgiGir ikiPersonelleTamamla()
        {
            var form = kuaforGir("Salon Bir", "gizli1", "2");
            persEkle(form, "Ayse", "Kaya");
            persEkle(form, "Mehmet", "Demir");
            tikla(form, "btnTamamla");
            return form;
        }

        /// <summary>
        /// Each row becomes its values joined by "|"; for example, registering "Salon Bir" with
        /// "gizli1" gives "1|Salon Bir|gizli1|9|18".
        /// </summary>
        static List<string> satirlar(string sql)
        {
            var sonuc = new List<string>();
            using (var baglanti = new SqliteConnection("Data Source=" + veritabani))
            {
                baglanti.Open();
                using (var okuyucu = new SqliteCommand(sql, baglanti).ExecuteReader())
                    while (okuyucu.Read())
                        sonuc.Add(string.Join("|", Enumerable.Range(0, okuyucu.FieldCount).Select(okuyucu.GetValue)));
            }
            return sonuc;
        }

        [Fact]
        public void kuaforGir_saves_the_salon_and_opens_the_staff_panel()
        {
            using (var form = kuaforGir("Salon Bir", "gizli1", "2"))
            {
                Assert.Equal(new[] { "1|Salon Bir|gizli1|9|18" }, satirlar("select * from Kuafor"));
                // Registering a salon also creates an empty table named after it.
                Assert.Empty(satirlar("select * from [Salon Bir]"));
                Assert.False(bul<Panel>(form, "pnlKuafor").Enabled);
                Assert.True(bul<Panel>(form, "pnlPers").Enabled);
            }
        }

        [Fact]
        public void an_empty_field_leaves_the_salon_unregistered()
        {
            using (var form = kuaforGir("Salon Bir", "", "2"))
            {
                // An empty password stops registration before anything is written, so not even the
                // database file exists.
                Assert.False(File.Exists(veritabani));
                Assert.True(bul<Panel>(form, "pnlKuafor").Enabled);
                Assert.False(bul<Panel>(form, "pnlPers").Enabled);
            }
        }

        [Fact]
        public void a_salon_name_is_registered_once()
        {
            kuaforGir("Salon Bir", "gizli1", "1").Dispose();
            kuaforGir("Salon Bir", "baska", "1").Dispose();
            // The repeated name raises exactly one message box, and the stored row keeps the first
            // password.
            Assert.Single(kutular);
            Assert.Equal(new[] { "1|Salon Bir|gizli1|9|18" }, satirlar("select * from Kuafor"));
        }

        [Fact]
        public void the_staff_panel_hands_over_to_tamamla_after_the_count_entered()
        {
            using (var form = kuaforGir("Salon Bir", "gizli1", "2"))
            {
                persEkle(form, "Ayse", "Kaya");
                Assert.True(bul<Panel>(form, "pnlPers").Enabled);
                Assert.False(bul<Button>(form, "btnTamamla").Enabled);
                persEkle(form, "Mehmet", "Demir");
                // Once the second person reaches the entered count of 2, the staff panel locks and
                // btnTamamla becomes available.
                Assert.False(bul<Panel>(form, "pnlPers").Enabled);
                Assert.True(bul<Button>(form, "btnTamamla").Enabled);
            }
        }

        [Fact]
        public void tamamla_saves_the_staff_and_closes_the_form()
        {
            // Tamamla closes the form, so it is disposed after the staff rows are written.
            Assert.True(ikiPersonelleTamamla().IsDisposed);
            Assert.Equal(new[] { "1|Ayse|Kaya", "2|Mehmet|Demir" }, satirlar("select * from [Salon Bir]"));
        }

        [Fact]
        public void girisControl_accepts_a_registered_salon_and_sets_its_hours()
        {
            kuaforGir("Salon Bir", "gizli1", "1").Dispose();
            bool girisDurumu = false;
            kutuKapatarak(() => girisDurumu = new connection().girisControl(false, "Salon Bir", "gizli1"));
            Assert.True(girisDurumu);
            Assert.Equal(9, Takip.baslangicSaati);
            Assert.Equal(18, Takip.gunSonu);
        }

        [Fact]
        public void girisControl_shows_an_unknown_salon_and_returns_the_flag_given()
        {
            kuaforGir("Salon Bir", "gizli1", "1").Dispose();
            bool girisDurumu = false;
            kutuKapatarak(() => girisDurumu = new connection().girisControl(true, "Salon Iki", "gizli1"));
            // For an unknown salon the call returns the flag that was passed in and shows one box
            // captioned "Error".
            Assert.True(girisDurumu);
            Assert.Equal(new[] { "Error" }, kutular);
        }

        [Fact]
        public void forCmbx_lists_the_salons_staff()
        {
            ikiPersonelleTamamla();
            var cmbx = new ComboBox();
            new connection().forCmbx(cmbx, "Salon Bir");
            // Each staff row is listed as first name and surname, joined by a space.
            Assert.Equal(new object[] { "Ayse Kaya", "Mehmet Demir" }, cmbx.Items.Cast<object>());
        }
    }
}
