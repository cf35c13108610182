/*
 * Holds the salon's opening and closing hours as static fields, which girisControl fills in the
 * tests.
 */
namespace kuaforTakip
{
    class Takip
    {
        public static int baslangicSaati, gunSonu;
    }
}
