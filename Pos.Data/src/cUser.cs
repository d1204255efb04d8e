/*
 * Holds one user's identity, ECR number, type, status and stored password form, and checks entered
 * passwords against that stored form. SetPassword cleans the input, keeps at most PASS_LEN
 * characters, and stores a PBKDF2 string with a fresh random salt. CheckPass cleans the entered
 * text the same way and then compares it with the stored form. When the stored value starts with
 * the PBKDF2 prefix, it re-derives the hash with the embedded salt. Otherwise it compares a SHA-1
 * digest rendered as hyphenated hex. The Password property reads and writes the stored form
 * directly, without hashing.
 */
namespace Pos.Data
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class cUser
    {
        private string _ecr;
        private string _hashedpass;
        private int _id;
        private string _name;
        public const int PASS_LEN = 12;
        private const string PBKDF2_PREFIX = "PBKDF2$";
        private const int PBKDF2_ITERATIONS = 10000;
        private UserStatus _status;
        private UserType _type;
        private string _username;

        public cUser()
        {
            this.Init();
        }

        /// <summary>
        /// Appends a fixed salt to the password bytes, encoded with the system default encoding,
        /// and returns the SHA-1 digest. CheckPass compares it as BitConverter text such as
        /// "0A-1B-…".
        /// </summary>
        private static byte[] Compute(string toConvert)
        {
            if (toConvert.Length > PASS_LEN)
            {
                toConvert = toConvert.Substring(0, PASS_LEN);
            }
            byte[] bytes = Encoding.Default.GetBytes(toConvert);
            byte[] second = Encoding.Default.GetBytes("PASSWORD_SALT_PLACEHOLDER");
            byte[] destinationArray = new byte[bytes.Length + second.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                destinationArray[i] = bytes[i];
            }
            for (int j = 0; j < second.Length; j++)
            {
                destinationArray[bytes.Length + j] = second[j];
            }
            HashAlgorithm algorithm = new SHA1Managed();
            return algorithm.ComputeHash(destinationArray);
        }

        /// <summary>
        /// PBKDF2 hash of the password with the user's own salt, written as "PBKDF2$salt$hash"
        /// (Base64), so it is told apart from the older SHA-1 form of Compute.
        /// </summary>
        private static string Derive(string toConvert, byte[] salt)
        {
            // Cutting the password to PASS_LEN here and in SetPassword keeps both paths
            // consistent, so any entry whose first 12 characters match is accepted.
            if (toConvert.Length > PASS_LEN)
            {
                toConvert = toConvert.Substring(0, PASS_LEN);
            }
            using (Rfc2898DeriveBytes algorithm = new Rfc2898DeriveBytes(toConvert, salt, PBKDF2_ITERATIONS))
            {
                // The result looks like "PBKDF2$<Base64 salt>$<Base64 20-byte hash>". Base64 never
                // contains '$', so CheckPass can split on it safely.
                return PBKDF2_PREFIX + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(algorithm.GetBytes(20));
            }
        }

        public bool CheckPass(string passEntered)
        {
            // The entered text gets the same trimming and control-character removal as
            // SetPassword, so surrounding spaces typed at login do not cause a mismatch.
            string str = passEntered.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
            if (this._hashedpass.StartsWith(PBKDF2_PREFIX))
            {
                // Element 1 of the split is the stored salt. Deriving with it reproduces the whole
                // stored string, and the whole strings are then compared.
                return this._hashedpass.Equals(Derive(str, Convert.FromBase64String(this._hashedpass.Split('$')[1])));
            }
            // A password stored before the PBKDF2 form keeps its SHA-1 form until it is changed.
            return this._hashedpass.Equals(BitConverter.ToString(Compute(str)));
        }

        /// <summary>
        /// The ECR number is not reset here, so it stays null until EcrNumber is assigned.
        /// </summary>
        public void Init()
        {
            this._id = 0;
            this._name = "";
            this._username = "";
            this._hashedpass = "";
            this._type = UserType.Nepoznat;
            this._status = UserStatus.Nepoznat;
        }

        public void SetPassword(string value)
        {
            string str = value.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
            if (str.Length > PASS_LEN)
            {
                str = str.Substring(0, PASS_LEN);
            }
            // Each call draws a new 16-byte salt, so setting the same password twice gives two
            // different stored strings, and both are checked correctly.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            this._hashedpass = Derive(str, salt);
        }

        public string EcrNumber
        {
            get
            {
                return this._ecr;
            }
            set
            {
                // The value is normalised to exactly three characters: "7" becomes "007", and
                // "1234" is cut to "123".
                if (value.Length >= 3)
                {
                    this._ecr = value.Substring(0, 3);
                }
                else
                {
                    this._ecr = new string('0', 3 - value.Length) + value;
                }
            }
        }

        public int ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                string str = value.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
                this._name = str;
            }
        }

        public string Password
        {
            get
            {
                return this._hashedpass;
            }
            // Stores the value exactly as given, for loading an already hashed string. Use
            // SetPassword to hash plain text.
            set
            {
                this._hashedpass = value;
            }
        }

        public UserStatus Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public UserType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public string UserName
        {
            get
            {
                return this._username;
            }
            set
            {
                string str = value.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
                this._username = str;
            }
        }
    }
}
