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
        private UserStatus _status;
        private UserType _type;
        private string _username;

        public cUser()
        {
            this.Init();
        }

        private static byte[] Compute(string toConvert)
        {
            if (toConvert.Length > 12)
            {
                toConvert = toConvert.Substring(0, 12);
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

        public bool CheckPass(string passEntered)
        {
            return this._hashedpass.Equals(BitConverter.ToString(Compute(passEntered)));
        }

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
            if (str.Length > 12)
            {
                str = str.Substring(0, 12);
            }
            this._hashedpass = BitConverter.ToString(Compute(str));
        }

        public string EcrNumber
        {
            get
            {
                return this._ecr;
            }
            set
            {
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
