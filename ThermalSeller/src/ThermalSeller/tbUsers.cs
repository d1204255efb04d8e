/*
 * Keeps the user accounts in a typed table stored in Users.xml, whose bytes pass through a
 * repeating 16-byte XOR mask on both write and read. Load reads that file, builds lookup tables of
 * user types and statuses from their enums and fills in each user's type and status names.
 * UpdateUser adds or edits a user and saves the whole table at once. GetUser finds an active user
 * whose password checks out. A change flag, read and reset by IsChange, tells callers that the
 * table was loaded or saved.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;

using Pos.Data;
using Pos.Define;

namespace ThermalSeller
{
    public class tbUsers
    {
        private static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(tbUsers));

        /// <summary>
        /// Numeric value of the active status, used in the Select filters of GetUser and
        /// ActiveCount.
        /// </summary>
        private const int m_activeStatus = (int)UserStatus.Aktivan;

        public tbUsers() 
        {
            m_change = false;
        }

        private DsUser m_userDs;
        private DsUser.TbUsersDataTable m_usersTable;
        private DsUser.TbUserTypesDataTable m_usersTypes;
        private DsUser.TbUserStatusDataTable m_usersStatus;
        private string m_usersFileName;

        private bool m_change;

        /// <summary>
        /// Applied byte by byte with index i % 16 on both load and save, so the same operation
        /// undoes itself and the two loops must stay matched.
        /// </summary>
        private byte[] m_mask = new byte[16] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        // Table
        public static UserType ToUserType(object type)
        {
            string stype = type.ToString();
            return ((UserType)Enum.Parse(typeof(UserType), stype));
        }
        public static string NameFromUserType(UserType type)
        {
            return Enum.GetName(typeof(UserType), type);
        }
        public static UserStatus ToUserStatus(object status)
        {
            string sstatus = status.ToString();
            return ((UserStatus)Enum.Parse(typeof(UserStatus), sstatus));
        }
        public static string NameFromUserStatus(UserStatus type)
        {
            return Enum.GetName(typeof(UserStatus), type);
        }
        /// <summary>
        /// Copies the stored integer type and status into the enums by plain casting, without
        /// checking that they are defined members.
        /// </summary>
        public static cUser Row2User(DsUser.TbUsersRow row)
        {
            cUser user = new cUser();
            user.ID = row.ClID;
            user.Name = row.ClName;
            user.UserName = row.ClUserName;
            user.Password = row.ClPass;
            user.Type = (UserType)row.ClFkUserType;
            user.Status = (UserStatus)row.ClFkUserStatus;
            return user;
        }

        /// <summary>
        /// Writes the readable type and status names along with their numbers so the row can
        /// display them; the row's ClID is left as it is.
        /// </summary>
        public static void User2Row(cUser user, DsUser.TbUsersRow row)
        {
            row.ClName = user.Name;
            row.ClUserName = user.UserName;
            row.ClPass = user.Password;
            row.ClFkUserType = (int)user.Type;
            row.ClTypeName = NameFromUserType(user.Type);
            row.ClFkUserStatus = (int)user.Status;
            row.ClStatusName = NameFromUserStatus(user.Status);
        }

        public DsUser.TbUsersDataTable TableUsers
        {
            get
            {
                return m_usersTable;
            }
        }

        public DsUser.TbUserTypesDataTable TableTypes
        {
            get
            {
                return m_usersTypes;
            }
        }

        /// <summary>
        /// Binds the combo to the type table built in Load, so Load must run first.
        /// </summary>
        public void LoadComboBoxTypes(ComboBox combo)
        {
            combo.DataSource = m_usersTypes;
            combo.DisplayMember = m_usersTypes.ClTypeNameColumn.ColumnName;
        }

        public void Load(string RootPath)
        {
            m_change = false;
            m_usersFileName = RootPath + @"\Users.xml";

            if (!Directory.Exists(RootPath))
            {
                m_log.Info("Creating users database in " + m_usersFileName);
                Directory.CreateDirectory(RootPath);
            }

            // Create Dataset
            m_userDs = new DsUser();
            m_usersTable = m_userDs.TbUsers;

            // Read users
            if (File.Exists(m_usersFileName))
            {
                // The whole file is read into memory and unmasked before parsing, because the XML
                // can only be read once the mask is removed.
                FileStream stream = new FileStream(m_usersFileName, FileMode.Open);
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, (int)stream.Length);
                stream.Close();

                for (int i = 0; i < buffer.Length; i++)
                    buffer[i] = (byte)(buffer[i] ^ m_mask[i % 16]);

                MemoryStream mem_stream = new MemoryStream(buffer);
                m_usersTable.ReadXml(mem_stream);
                mem_stream.Close();
            }

            // Crear type and status table
            m_usersTypes = new DsUser.TbUserTypesDataTable();
            m_usersStatus = new DsUser.TbUserStatusDataTable();

            //Preload user types and status
            string[] userTypes = Enum.GetNames(typeof(UserType));
            foreach (string type in userTypes)
            {
                // New row
                DsUser.TbUserTypesRow row = m_usersTypes.NewTbUserTypesRow();
                // Enum values
                row.ClID = (int)ToUserType(type);
                row.ClTypeName = type;
                // Add row
                m_usersTypes.Rows.Add(row);
            }
            string[] userStatus = Enum.GetNames(typeof(UserStatus));
            foreach (string status in userStatus)
            {
                // New row
                DsUser.TbUserStatusRow row = m_usersStatus.NewTbUserStatusRow();
                // Enum values
                row.ClID = (int)ToUserStatus(status);
                row.ClStatusName = status;
                // Add row
                m_usersStatus.Rows.Add(row);
            }

            //Add users type and status
            foreach (DsUser.TbUsersRow user in m_usersTable.Rows)
            {
                // Rows.Find looks up by the primary key of the type and status tables; a value
                // that matches no member leaves the name column untouched.
                DataRow type_row = m_usersTypes.Rows.Find(user.ClFkUserType);
                if (type_row != null)
                    user.ClTypeName = (type_row as DsUser.TbUserTypesRow).ClTypeName;
                DataRow status_row = m_usersStatus.Rows.Find(user.ClFkUserStatus);
                if (status_row != null)
                    user.ClStatusName = (status_row as DsUser.TbUserStatusRow).ClStatusName;
            }
            // Accepting here keeps the filled-in names from counting as pending edits.
            m_userDs.AcceptChanges();
            m_change = true;
        }

        /// <summary>
        /// Looks the user up by ID. An unknown ID appends a new row and copies that row's ClID back
        /// into user; otherwise the existing row is overwritten. Either way the whole table is
        /// saved and the row's index is returned, which is Count - 1 for a new row since it is
        /// appended last.
        /// </summary>
        public int UpdateUser(ref cUser user)
        {
            m_change = true;

            DataRow row = m_usersTable.Rows.Find(user.ID);
            if (row == null)
            {
                DsUser.TbUsersRow newrow = m_usersTable.NewTbUsersRow();
                User2Row(user, newrow);
                user.ID = newrow.ClID;
                m_usersTable.Rows.Add(newrow);
                SaveDataTable();

                return m_usersTable.Rows.Count - 1;
            }

            User2Row(user, row as DsUser.TbUsersRow);
            SaveDataTable();

            return m_usersTable.Rows.IndexOf(row);
        }

        /// <summary>
        /// Doubles single quotes and wraps *, %, [ and ] in brackets so a DataTable LIKE filter
        /// treats them literally; for example, o'b* becomes o''b[*]. A null value is returned as
        /// null.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null)
                return value;

            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\'':
                        builder.Append("''");
                        break;
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        builder.Append('[').Append(c).Append(']');
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns the first active user whose password passes cUser.CheckPass, or null. In
        /// restoranMode the user name is ignored and every active user is tried, so the password
        /// alone picks the user.
        /// </summary>
        public cUser GetUser(string UserName, string Pass, bool restoranMode)
        {
            string filter = "";

            // Each stored password has its own salt, so it is checked row by row below.
            if (restoranMode)
            {
                filter = m_usersTable.ClFkUserStatusColumn.ColumnName + " = '" + m_activeStatus + "'";
            }
            else
            {
                // After escaping, the name has no wildcards left, so LIKE only matches the name as
                // written.
                filter = m_usersTable.ClUserNameColumn.ColumnName + " like '" + EscapeLikeValue(UserName) + "' AND " + 
                                    m_usersTable.ClFkUserStatusColumn.ColumnName + " = '" + m_activeStatus + "'";
            }

            DataRow [] rows = m_usersTable.Select(filter);
            foreach (DsUser.TbUsersRow row in rows)
            {
                cUser user = Row2User(row);
                if (user.CheckPass(Pass))
                    return user;
            }
            return null;
        }

        /// <summary>
        /// Counts users whose status equals the active status, and returns 0 when none match.
        /// </summary>
        public int ActiveCount
        {
            get
            {
                string filter = m_usersTable.ClFkUserStatusColumn.ColumnName + " = '" + m_activeStatus + "'";
                DataRow [] rows = m_usersTable.Select(filter);
                if ((rows == null) || (rows.Length == 0))
                    return 0;

                return rows.Length;
            }
        }
                            
        /// <summary>
        /// Writes the schema with the data so Load can read the file back into the table;
        /// FileMode.Create replaces the previous file entirely.
        /// </summary>
        private void SaveDataTable()
        {
            // Disable changes
            m_userDs.AcceptChanges();

            // Save users
            MemoryStream mem_stream = new MemoryStream();
            m_usersTable.WriteXml(mem_stream, XmlWriteMode.WriteSchema);
            byte[] buffer = mem_stream.ToArray();
            mem_stream.Close();

            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = (byte)(buffer[i] ^ m_mask[i % 16]);

            FileStream stream = new FileStream(m_usersFileName, FileMode.Create);
            stream.Write(buffer, 0, buffer.Length);
            stream.Close();

            m_change = true;
        }

        /// <summary>
        /// Reports a pending change only once: a true result clears the flag until the next load,
        /// update or save.
        /// </summary>
        public bool IsChange()
        {
            if (m_change)
            {
                m_change = false;
                return true;
            }

            return false;
        }
    }
}
