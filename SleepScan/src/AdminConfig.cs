/*
 * Keeps one administrator record loaded from application settings and checks login or identity
 * details against it. ComparePassword and CompareAdminInfo scan the admin array and delegate
 * password checks to MatchPassword. MatchPassword accepts either a PBKDF2 string built by
 * HashPassword or a plain stored value. UpdateAdminConfig replaces the in-memory entry and writes
 * the details, with the password hashed, back to settings.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace SleepScan
{
    public class AdminConfig
    {
        /// <summary>
        /// Sized from MAX when an instance is built; every slot below MAX must be non-null because
        /// the loops read its fields, and the constructor fills only index 0.
        /// </summary>
        public AdminData[] admin = new AdminData[MAX];
        public static int MAX = 1;

        public AdminConfig()
        {
            admin[0] = new AdminData();
            admin[0].id = 0;
            admin[0].name = Properties.Settings.Default.AdminName;
            admin[0].pass = Properties.Settings.Default.AdminPass;
            admin[0].sex = Properties.Settings.Default.AdminSex;
            admin[0].birth = Properties.Settings.Default.AdminBirth;
        }

        /// <summary>
        /// Returns an empty list when nothing matches; the DateTime comparison is exact, so the
        /// time of day must match too.
        /// </summary>
        public List<ComboBoxUserItem> GetAdminIdList(string sex, DateTime birth)
        {
            ComboBoxUserItem item = null;
            List<ComboBoxUserItem> templist = new List<ComboBoxUserItem>();
            for (int i = 0; i < MAX; i++)
            {
                if (admin[i].birth.CompareTo(birth) == 0
                    && admin[i].sex.CompareTo(sex) == 0)
                {
                    item = new ComboBoxUserItem();
                    item.Text = admin[i].name;
                    item.IdIndex = -1;
                    item.ListIndex = -1;
                    templist.Add(item);
                }
            }

            return templist;
        }

        /// <summary>
        /// Returns the first entry whose name and password both match, or null; entries lacking a
        /// name or password are skipped.
        /// </summary>
        public AdminData ComparePassword(string user, string password)
        {
            AdminData result = null;
            for (int i = 0; i < MAX; i++)
            {
                if (admin[i].name != null && admin[i].pass != null)
                {
                    if (admin[i].name.CompareTo(user) == 0 && MatchPassword(admin[i].pass, password))
                    {
                        result = admin[i];
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Like ComparePassword, but sex and birth must also match exactly; returns null if any
        /// field differs.
        /// </summary>
        public AdminData CompareAdminInfo(string name, string pass, string sex, DateTime birth)
        {
            AdminData result = null;
            for (int i = 0; i < MAX; i++)
            {
                if (admin[i].name != null && admin[i].pass != null
                    && admin[i].sex != null)
                {
                    if (admin[i].name.CompareTo(name) == 0 && MatchPassword(admin[i].pass, pass)
                        && admin[i].sex.CompareTo(sex) == 0 && admin[i].birth.CompareTo(birth) == 0)
                    {
                        result = admin[i];
                        break;
                    }
                }
            }

            return result;
        }

        public bool UpdateAdminConfig(AdminData admininfo)
        {
            // id is used directly as the array index, so it must lie in 0..MAX-1.
            int i = admininfo.id;
            admin[i] = admininfo;


            // Adminユーザ情報
            Properties.Settings.Default.AdminName = admininfo.name;
            // Only the saved copy is hashed; the in-memory entry keeps the password as given,
            // which MatchPassword then compares as plain text.
            Properties.Settings.Default.AdminPass = HashPassword(admininfo.pass);
            Properties.Settings.Default.AdminBirth = admininfo.birth;
            Properties.Settings.Default.AdminSex = admininfo.sex;
            Properties.Settings.Default.Save();

            return true;
        }

        // 管理者パスワードはソルト付きハッシュ（PBKDF2）で保存する。設定ファイルに平文で書かれた値もそのまま照合する
        private const string HASH_PREFIX = "PBKDF2$";

        private static string HashPassword(string pass)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pass, 16, 10000))
            {
                // Stored form is "PBKDF2$salt$hash": a random 16-byte salt and a 32-byte key from
                // 10000 iterations.
                return HASH_PREFIX + Convert.ToBase64String(kdf.Salt) + "$" + Convert.ToBase64String(kdf.GetBytes(32));
            }
        }

        private static bool MatchPassword(string stored, string pass)
        {
            if (!stored.StartsWith(HASH_PREFIX))
            {
                // Values without the prefix are compared as plain text.
                return stored.CompareTo(pass) == 0;
            }
            // Base64 contains no '$', so the parts are the prefix, the salt and the hash.
            string[] parts = stored.Split('$');
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pass, Convert.FromBase64String(parts[1]), 10000))
            {
                return parts[2] == Convert.ToBase64String(kdf.GetBytes(32));
            }
        }
    }
}
