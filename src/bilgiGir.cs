/*
 * Runs a two-step registration form for a new salon. First the salon's name, password, hours and
 * staff count are saved through connection.kuaforKaydet. Then that many staff names are collected
 * in memory and written to the salon's staff table when the finish button is pressed. Panels are
 * enabled and disabled in turn so the steps happen in that order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace kuaforTakip
{
    public class bilgiGir : Form
    {
        /// <summary>
        /// kaydedilenPerssayi counts names accepted so far and kaydedilecekPersSayisi is the target
        /// from the first step; when they are equal, the finish button is unlocked.
        /// </summary>
        int kaydedilenPerssayi = 0, kaydedilecekPersSayisi = 0, acilisSaati = 0, kapanisSaati = 0;
        connection cnn = new connection();
        /// <summary>
        /// Each entry is name and surname joined by a NUL character; the list stays null until the
        /// first step passes validation.
        /// </summary>
        List<String> personeller;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Button btnPersEkle;
        private TextBox txtAd;
        private TextBox txtSoyad;
        private Label label3;
        private Label label4;
        private Button btnTamamla;
        private NumericUpDown nmAcilis;
        private NumericUpDown nmKapanis;
        private Label label5;
        private TextBox txtPersSayisi;
        private Button btnKuaforGir;
        private TextBox txtKuaforAd;
        private Label label6;
        private TextBox txtKuaforSifre;
        private Label label7;
        private Panel pnlPers;
        private Panel pnlKuafor;

        public bilgiGir()
        {
            InitializeComponent();
        }

        private void btnPersEkle_Click(object sender, EventArgs e)
        {
            string personelAdi = txtAd.Text;
            string personelSoyadi = txtSoyad.Text;
            // Blank entries are not counted, so the panel stays open until the target is met, but
            // the boxes are cleared either way.
            if (personelAdi != "" && personelSoyadi != "")
            {
                personeller.Add(personelAdi + "\0" + personelSoyadi);
                kaydedilenPerssayi++;
            }
            txtAd.Clear();
            txtSoyad.Clear();
            // Example: with a target of 2, the second valid entry makes the count 2, which locks
            // this panel and enables finishing.
            if (kaydedilenPerssayi == kaydedilecekPersSayisi)
            {
                pnlPers.Enabled = false;
                btnTamamla.Enabled = true;
            }
        }

        private void bilgiGir_Load(object sender, EventArgs e)
        {
            txtKuaforSifre.PasswordChar ='-';  //"gizli" yazısının yerini özel karakter olarak "-" verdik.

        }
        private void btnKuaforGir_Click(object sender, EventArgs e)
        {
            // NumberStyles.None accepts only plain digits, so an empty box or pasted signs or
            // spaces fail the parse and nothing happens.
            if (txtKuaforAd.Text != "" && txtKuaforSifre.Text != "" && int.TryParse(txtPersSayisi.Text, NumberStyles.None, null, out int personelSayisi))
            {
                string kuaforAd = txtKuaforAd.Text;
                string kuaforSifre = txtKuaforSifre.Text;
                kaydedilecekPersSayisi = personelSayisi;
                personeller = new List<String>(personelSayisi);
               
                acilisSaati = Convert.ToInt32(nmAcilis.Value);
                kapanisSaati = Convert.ToInt32(nmKapanis.Value);

                if (cnn.kuaforKaydet(kuaforAd, kuaforSifre, acilisSaati, kapanisSaati))
                {
                    pnlKuafor.Enabled = false;
                    // With a count of 0 the staff step is skipped and finishing is enabled at
                    // once.
                    pnlPers.Enabled = personelSayisi > 0;
                    btnTamamla.Enabled = personelSayisi == 0;
                }
            }
        }

        private void btnTamamla_Click(object sender, EventArgs e)
        {
            // The staff table is chosen by the salon name box, which cannot change after the first
            // step because its panel is disabled.
            for (int i = 0; i < personeller.Count; i++)
            {
                string[] splitPers = personeller[i].Split('\0');
                cnn.kuaforPersKaydet(txtKuaforAd.Text, splitPers[0], splitPers[1]);
            }
            this.Close();
        }

        private void txtPersSayisi_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the key, so only digits and control keys such as Backspace
            // reach the box.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The staff panel and finish button start disabled, and both hour pickers are read-only
        /// with a range of 0 to 24.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPersEkle = new System.Windows.Forms.Button();
            this.txtAd = new System.Windows.Forms.TextBox();
            this.txtSoyad = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnTamamla = new System.Windows.Forms.Button();
            this.nmAcilis = new System.Windows.Forms.NumericUpDown();
            this.nmKapanis = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPersSayisi = new System.Windows.Forms.TextBox();
            this.btnKuaforGir = new System.Windows.Forms.Button();
            this.txtKuaforAd = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtKuaforSifre = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlPers = new System.Windows.Forms.Panel();
            this.pnlKuafor = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.nmAcilis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmKapanis)).BeginInit();
            this.pnlPers.SuspendLayout();
            this.pnlKuafor.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Açılış Saati:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Kapanış Saati:";
            // 
            // btnPersEkle
            // 
            this.btnPersEkle.Location = new System.Drawing.Point(3, 106);
            this.btnPersEkle.Name = "btnPersEkle";
            this.btnPersEkle.Size = new System.Drawing.Size(279, 30);
            this.btnPersEkle.TabIndex = 9;
            this.btnPersEkle.Text = "Personel Ekle";
            this.btnPersEkle.UseVisualStyleBackColor = true;
            this.btnPersEkle.Click += new System.EventHandler(this.btnPersEkle_Click);
            // 
            // txtAd
            // 
            this.txtAd.Location = new System.Drawing.Point(124, 17);
            this.txtAd.Name = "txtAd";
            this.txtAd.Size = new System.Drawing.Size(127, 20);
            this.txtAd.TabIndex = 7;
            // 
            // txtSoyad
            // 
            this.txtSoyad.Location = new System.Drawing.Point(124, 58);
            this.txtSoyad.Name = "txtSoyad";
            this.txtSoyad.Size = new System.Drawing.Size(127, 20);
            this.txtSoyad.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(49, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Personel Adı:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Personel Soyadı:";
            // 
            // btnTamamla
            // 
            this.btnTamamla.Enabled = false;
            this.btnTamamla.Location = new System.Drawing.Point(15, 373);
            this.btnTamamla.Name = "btnTamamla";
            this.btnTamamla.Size = new System.Drawing.Size(282, 30);
            this.btnTamamla.TabIndex = 10;
            this.btnTamamla.Text = "Kuaför Bilgilerini Tamamla";
            this.btnTamamla.UseVisualStyleBackColor = true;
            this.btnTamamla.Click += new System.EventHandler(this.btnTamamla_Click);
            // 
            // nmAcilis
            // 
            this.nmAcilis.Location = new System.Drawing.Point(86, 14);
            this.nmAcilis.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.nmAcilis.Name = "nmAcilis";
            this.nmAcilis.ReadOnly = true;
            this.nmAcilis.Size = new System.Drawing.Size(46, 20);
            this.nmAcilis.TabIndex = 1;
            // 
            // nmKapanis
            // 
            this.nmKapanis.Location = new System.Drawing.Point(240, 14);
            this.nmKapanis.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.nmKapanis.Name = "nmKapanis";
            this.nmKapanis.ReadOnly = true;
            this.nmKapanis.Size = new System.Drawing.Size(46, 20);
            this.nmKapanis.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(41, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Personel Sayisi:";
            // 
            // txtPersSayisi
            // 
            this.txtPersSayisi.Location = new System.Drawing.Point(124, 134);
            this.txtPersSayisi.Name = "txtPersSayisi";
            this.txtPersSayisi.Size = new System.Drawing.Size(127, 20);
            this.txtPersSayisi.TabIndex = 5;
            this.txtPersSayisi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPersSayisi_KeyPress);
            // 
            // btnKuaforGir
            // 
            this.btnKuaforGir.Location = new System.Drawing.Point(7, 167);
            this.btnKuaforGir.Name = "btnKuaforGir";
            this.btnKuaforGir.Size = new System.Drawing.Size(275, 30);
            this.btnKuaforGir.TabIndex = 6;
            this.btnKuaforGir.Text = "Kuaför Personel Bilgileri Gir";
            this.btnKuaforGir.UseVisualStyleBackColor = true;
            this.btnKuaforGir.Click += new System.EventHandler(this.btnKuaforGir_Click);
            // 
            // txtKuaforAd
            // 
            this.txtKuaforAd.Location = new System.Drawing.Point(124, 61);
            this.txtKuaforAd.Name = "txtKuaforAd";
            this.txtKuaforAd.Size = new System.Drawing.Size(127, 20);
            this.txtKuaforAd.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(59, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Kuaför Adı:";
            // 
            // txtKuaforSifre
            // 
            this.txtKuaforSifre.Location = new System.Drawing.Point(124, 95);
            this.txtKuaforSifre.Name = "txtKuaforSifre";
            this.txtKuaforSifre.Size = new System.Drawing.Size(127, 20);
            this.txtKuaforSifre.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(46, 98);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Kuaför Sifresi:";
            // 
            // pnlPers
            // 
            this.pnlPers.Controls.Add(this.label3);
            this.pnlPers.Controls.Add(this.btnPersEkle);
            this.pnlPers.Controls.Add(this.label4);
            this.pnlPers.Controls.Add(this.txtSoyad);
            this.pnlPers.Controls.Add(this.txtAd);
            this.pnlPers.Enabled = false;
            this.pnlPers.Location = new System.Drawing.Point(15, 223);
            this.pnlPers.Name = "pnlPers";
            this.pnlPers.Size = new System.Drawing.Size(296, 143);
            this.pnlPers.TabIndex = 19;
            // 
            // pnlKuafor
            // 
            this.pnlKuafor.Controls.Add(this.label1);
            this.pnlKuafor.Controls.Add(this.label2);
            this.pnlKuafor.Controls.Add(this.txtKuaforSifre);
            this.pnlKuafor.Controls.Add(this.nmAcilis);
            this.pnlKuafor.Controls.Add(this.label7);
            this.pnlKuafor.Controls.Add(this.nmKapanis);
            this.pnlKuafor.Controls.Add(this.txtKuaforAd);
            this.pnlKuafor.Controls.Add(this.label5);
            this.pnlKuafor.Controls.Add(this.label6);
            this.pnlKuafor.Controls.Add(this.txtPersSayisi);
            this.pnlKuafor.Controls.Add(this.btnKuaforGir);
            this.pnlKuafor.Location = new System.Drawing.Point(15, 12);
            this.pnlKuafor.Name = "pnlKuafor";
            this.pnlKuafor.Size = new System.Drawing.Size(296, 205);
            this.pnlKuafor.TabIndex = 1;
            // 
            // bilgiGir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 407);
            this.Controls.Add(this.pnlKuafor);
            this.Controls.Add(this.pnlPers);
            this.Controls.Add(this.btnTamamla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "bilgiGir";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "bilgiGir";
            this.Load += new System.EventHandler(this.bilgiGir_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nmAcilis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmKapanis)).EndInit();
            this.pnlPers.ResumeLayout(false);
            this.pnlPers.PerformLayout();
            this.pnlKuafor.ResumeLayout(false);
            this.pnlKuafor.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
