/*
 * Stores and reads salon data in an Access file in the program's startup folder through one shared
 * OleDb connection. Each public method opens and closes that connection itself, so one call must
 * finish before the next starts. Registering a salon creates the shared Kuafor table if it is
 * missing, then a staff table named after the salon, then the salon row. Staff rows go into that
 * named table, login checks a name and password against Kuafor, and forCmbx lists a salon's staff.
 * Commands and readers are kept in fields but rebuilt on every call.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace kuaforTakip
{
    class connection
    {
        OleDbConnection dbConnection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Application.StartupPath + "\\dataKuafor.accdb");

        OleDbCommand CreateCommand, CreatePersCommand, SaveCommand, SavePersCommand, QueryCommand, cmbxCommand;
        OleDbDataReader QueryDataReader, cmbxReader;

        /// <summary>
        /// Wraps a name in brackets after removing any brackets inside it, so it can serve as a
        /// table name; for example "a[b]c" becomes "[abc]" and null becomes "[]".
        /// </summary>
        static string tabloAdi(string ad)
        {
            return "[" + (ad ?? "").Replace("[", "").Replace("]", "") + "]";
        }

        public bool kuaforKaydet(string ad, string sifre, int acilis, int kapanis)
        {
            bool kaydedildi = false;
            CreateCommand = new OleDbCommand("Create Table Kuafor (id int identity(1, 1) not null, kuaforAd nvarchar(50) not null, kuaforSifre nvarchar(50) not null, acilisSaati int not null,kapanisSaati int not null)", dbConnection);
            // Open is outside the try blocks, so a failure to open reaches the caller instead of a
            // message box.
            dbConnection.Open();
            try
            {
                // Any OleDbException here, such as Kuafor already existing, is ignored so
                // registration continues.
                CreateCommand.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
            }

            try
            {
                // The per-salon table is created before the insert, so a name whose table already
                // exists throws here and returns false without adding a second Kuafor row.
                CreatePersCommand = new OleDbCommand("Create Table " + tabloAdi(ad) + " (id int identity(1, 1) not null, persAd nvarchar(50) not null, persSoyad nvarchar(50) not null)", dbConnection);
                CreatePersCommand.ExecuteNonQuery();

               
                    // OleDb binds the ? placeholders by position, so parameters must be added in
                    // column order; their names are not used for matching.
                    SaveCommand = new OleDbCommand("insert into Kuafor (kuaforAd,kuaforSifre,acilisSaati,kapanisSaati) values (?,?,?,?)", dbConnection);
                    SaveCommand.Parameters.AddWithValue("@kuaforAd", ad);
                    SaveCommand.Parameters.AddWithValue("@kuaforSifre", sifre);
                    SaveCommand.Parameters.AddWithValue("@acilisSaati", acilis);
                    SaveCommand.Parameters.AddWithValue("@kapanisSaati", kapanis);
                    SaveCommand.ExecuteNonQuery();
                    SaveCommand.Dispose();
                CreatePersCommand.Dispose();
                kaydedildi = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            CreateCommand.Dispose();
            dbConnection.Close();
            return kaydedildi;
        }

        public void kuaforPersKaydet(string kuaforAd, string ad, string soyad)
        {
            try
            {
                dbConnection.Open();
                // A failure only shows a message and returns nothing, so the caller goes on with
                // the next row.
                SavePersCommand = new OleDbCommand("insert into " + tabloAdi(kuaforAd) + " (persAd,persSoyad) values (?,?)", dbConnection);
                SavePersCommand.Parameters.AddWithValue("@persAd", ad);
                SavePersCommand.Parameters.AddWithValue("@persSoyad", soyad);
                SavePersCommand.ExecuteNonQuery();
                SavePersCommand.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
           dbConnection.Close();
        }

        public bool girisControl(bool girisDurumu, string kuaforadi, string kuaforSifresi)
        {
           
            QueryCommand = new OleDbCommand("Select *From Kuafor where kuaforAd=? AND kuaforSifre=?", dbConnection);
            // Null arguments are sent as DBNull.
            QueryCommand.Parameters.AddWithValue("@kuaforAd", (object)kuaforadi ?? DBNull.Value);
            QueryCommand.Parameters.AddWithValue("@kuaforSifre", (object)kuaforSifresi ?? DBNull.Value);
            dbConnection.Open();
            try
            {
                QueryDataReader = QueryCommand.ExecuteReader();
                if (QueryDataReader.Read())
                {
                    String kuaforAdi = QueryDataReader["kuaforAd"].ToString();
                    String kuaforSifre = QueryDataReader["kuaforSifre"].ToString();

                    // The C# comparison is ordinal and case-sensitive, so a row the query returned
                    // can still be refused if its stored text differs in case.
                    if (kuaforAdi == kuaforadi && kuaforSifre == kuaforSifresi)
                    {
                        girisDurumu = true;
                        // On success the salon's hours are copied into static members of Takip.
                        Takip.baslangicSaati = Convert.ToInt32(QueryDataReader["acilisSaati"]);
                        Takip.gunSonu = Convert.ToInt32(QueryDataReader["kapanisSaati"]);
                    }
                    else
                        girisDurumu = false;
                }
                else
                {
                    // When no row matches, girisDurumu is returned as the caller passed it.
                    MessageBox.Show("Kayıtlı Kuafor Bulunamadi", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            finally
            {
                if (QueryDataReader != null)
                    QueryDataReader.Close();
                QueryCommand.Dispose();
                dbConnection.Close();
            }
            return girisDurumu;

        }

        public void forCmbx(ComboBox cmbx, string kuaforAd)
        {
            cmbxCommand = new OleDbCommand("Select *From " + tabloAdi(kuaforAd), dbConnection);
            dbConnection.Open();
            try
            {
                cmbxReader = cmbxCommand.ExecuteReader();
                while (cmbxReader.Read())
                {
                    string perAd =cmbxReader["persAd"].ToString();
                    string perSoyad = cmbxReader["persSoyad"].ToString();
                    string perAdSoyad = perAd + " " + perSoyad;
                    // Items are appended without clearing the combo box, so calling twice lists
                    // each person twice.
                    cmbx.Items.Add(perAdSoyad);
                    
                }
            }
            finally
            {
                cmbxCommand.Dispose();
                if (cmbxReader != null)
                    cmbxReader.Close();
                dbConnection.Close();
            }
        }
    }
}
