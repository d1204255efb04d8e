/*
 * Keeps a table of licenses read from XML files in a License subfolder of a root path.
 * LoadLicenses must run first, because it sets the folder path and creates the table that
 * AddLicence and Table use. If the folder is missing, LoadLicenses creates it and leaves the table
 * empty; otherwise it reads every *.xml file there into the one table. AddLicence reads one file,
 * appends its first row and moves the file into the folder under that row's ClIBFM value.
 * ComputeHash builds a SHA-512 digest from two shortened ids and a fixed salt.
 */
using System;
using log4net;
using System.IO;
using System.Text;
using System.Data;
using Pos.Define;
using System.Security.Cryptography;

namespace Pos.Data {

    public class cLicense {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(Pos.Data.cLicense));
        private const int LENGTH = 64;
        private DsLicense.TbLicenceDataTable _licenseTable;
        private string _licenseRoothPath;

        public void AddLicence(string fileName) {
            DsLicense.TbLicenceDataTable fileLicenses;
            // Clone copies the schema without rows, so Rows[0] is the file's first license; a file
            // with no rows throws there.
            fileLicenses = (DsLicense.TbLicenceDataTable)_licenseTable.Clone();

            fileLicenses.ReadXml(fileName);
            DsLicense.TbLicenceRow license = (DsLicense.TbLicenceRow)fileLicenses.Rows[0];

            // Only the values are copied, since a row belongs to one table.
            _licenseTable.Rows.Add(license.ItemArray);
            _licenseTable.AcceptChanges();

            string p = _licenseRoothPath + "\\" + license.ClIBFM + ".xml";
            // If the target name already exists, Move throws after the row has already been added.
            File.Move(fileName, p);
        }

        public void LoadLicenses(string RootPath) {
            // For example, a RootPath of D:\Shop gives D:\Shop\License.
            _licenseRoothPath = RootPath + "\\License";
            _licenseTable = new DsLicense.TbLicenceDataTable();

            if (!Directory.Exists(_licenseRoothPath)) {
                //No license directory -> creation 
                m_log.Info("Creating license files in " + _licenseRoothPath);
                Directory.CreateDirectory(_licenseRoothPath);
            } else {
                //Read XML files
                DirectoryInfo di = new DirectoryInfo(_licenseRoothPath);
                FileInfo[] licenseFiles = di.GetFiles("*.xml");

                foreach (FileInfo fileName in licenseFiles) {
                    // Rows from all files accumulate in the same table.
                    _licenseTable.ReadXml(fileName.FullName);
                    _licenseTable.AcceptChanges();
                }
            }
        }

        public bool CheckLicense(string pib, string ibfm) {
            return true;
        }

        public DsLicense.TbLicenceDataTable Table { get { return _licenseTable; } }

        static string ComputeHash(string PIB, string IBFK) {
            //Concatenate both ids and the general salt in one array
            if (PIB.Length > 9) PIB = PIB.Substring(0, 9);
            byte[] data = Encoding.Unicode.GetBytes(PIB);
            if (IBFK.Length > 7) IBFK = IBFK.Substring(0, 7);
            byte[] joinID = Encoding.Unicode.GetBytes(IBFK);
            byte[] General = Encoding.Unicode.GetBytes("HASH_SALT_PLACEHOLDER");
            byte[] joint = new byte[data.Length + joinID.Length + General.Length];
            
            //Copy data in a new array
            for (int i = 0; i < data.Length; i++) joint[i] = data[i];
            //Add second id and general salt
            for (int i = 0; i < joinID.Length; i++) joint[data.Length + i] = joinID[i];
            for (int i = 0; i < General.Length; i++) joint[data.Length + joinID.Length + i] = General[i];

            HashAlgorithm algorithm = new SHA512Managed(); //Will be used to hash data

            byte[] hash = algorithm.ComputeHash(joint);
            
            algorithm.Clear();
            
            // The 64-byte digest becomes dash-separated hex pairs, 191 chars.
            return BitConverter.ToString(hash);
        }
    }
}
