/*
 * Keeps client records in a typed DataTable that is saved to Clients.xml under a root folder, and
 * converts between its rows and cClient objects. Load must run first; it creates an empty file
 * with its schema when the folder or file is missing. UpdateClient inserts or updates by Id and
 * rewrites the whole file each time. A change flag, read and reset by IsChange, lets callers poll
 * for modifications.
 */
using System;
using System.IO;
using System.Data;
using Pos.Define;
using Pos.Data;
using log4net;

namespace ThermalSeller
{
	public class tbClient
	{
		private DsClients.TbClientsDataTable _clientTable;
		private string _clientFileName;
		/// <summary>
		/// Set by Load, UpdateClient and SaveDataTable. It is cleared by the constructor, at the
		/// start of Load and by IsChange.
		/// </summary>
		private bool _change;
        private static readonly ILog m_log = LogManager.GetLogger(typeof(tbClient));
		
		public tbClient()
		{
			_change = false;
		}

		/// <summary>
		/// Copies every listed column, including the key ClID, into a new cClient.
		/// </summary>
		static public Pos.Data.cClient Row2Client(Pos.Define.DsClients.TbClientsRow row)
		{
			cClient client = new cClient();
            client.Id            = row.ClID;
            client.Name          = row.ClCompany;
            client.Address       = row.ClAddress;
            client.Town          = row.ClTown;
            client.ContactName   = row.ClContact;
            client.Phone         = row.ClPhone;
            client.MobilePhone   = row.ClMobile;
            client.Fax           = row.ClFax;
            client.Email         = row.Clmail;
            client.PIB           = row.ClPib;
            client.Acount        = row.ClAcount;
            client.Discount      = row.ClDiscount;
            client.Note          = row.ClNote;
            client.Status        = row.ClStatus;

			return client;
		}
		 
		/// <summary>
		/// ClID is not copied, so an existing row keeps its key.
		/// </summary>
		static public void Client2Row(Pos.Data.cClient client, Pos.Define.DsClients.TbClientsRow row)
		{
            row.ClCompany       = client.Name;
            row.ClAddress       = client.Address;
            row.ClTown          = client.Town;
            row.ClContact       = client.ContactName;
            row.ClPhone         = client.Phone;
            row.ClMobile        = client.MobilePhone;
            row.ClFax           = client.Fax;
            row.Clmail          = client.Email;
            row.ClPib           = client.PIB;
            row.ClAcount        = client.Acount;
            row.ClDiscount      = client.Discount;
            row.ClNote          = client.Note;
            row.ClStatus        = client.Status;
		}

		public DsClients.TbClientsDataTable Table
		{
            get { return _clientTable; }
		}

		public void Load(string RootPath)
		{ 
			_change = false;
			_clientFileName = RootPath + "\\Clients.xml";
			// If either the folder or the file is missing, the folder is created and an empty
			// table is written with its schema.
			if(!Directory.Exists(RootPath) || !File.Exists(_clientFileName))
			{
				m_log.Error("Creating clients base in " + _clientFileName);
				Directory.CreateDirectory(RootPath);
				_clientTable = new DsClients.TbClientsDataTable();
                _clientTable.WriteXml(_clientFileName, System.Data.XmlWriteMode.WriteSchema);
			}
			else
			{                
                _clientTable = new DsClients.TbClientsDataTable();
				_clientTable.ReadXml(_clientFileName);
			}
			// Marks all loaded rows as unchanged, so the table starts without pending edits.
			_clientTable.AcceptChanges();
			_change = true;			
		}

        public int UpdateClient(ref cClient Client)
		{
			DataRow cr;
            _change = true;

            // The lookup is by primary key on Client.Id; when no row matches, the client is
            // inserted as a new row.
            cr = _clientTable.Rows.Find(Client.Id);
			if(cr == null)
			{
				DsClients.TbClientsRow newItem = _clientTable.NewTbClientsRow();
                Client2Row(Client, newItem);
                // Client.Id takes the ClID that the new row holds before it is added. Because
                // Client is passed by ref, the caller sees that value.
                Client.Id = newItem.ClID;
                _clientTable.Rows.Add(newItem);
				SaveDataTable();
                // The new row is taken to be last. For example, with 5 rows before the add, Count
                // becomes 6 and 5 is returned.
                return _clientTable.Rows.Count - 1;
			}
			else
			{
                Client2Row(Client, cr as DsClients.TbClientsRow);
				SaveDataTable();
                return _clientTable.Rows.IndexOf(cr);
			}
		}

		public void SaveDataTable()
		{
			// Commits pending edits before writing. The file is then written with IgnoreSchema,
			// unlike the schema-bearing write in Load.
			_clientTable.AcceptChanges();		
			_clientTable.WriteXml(_clientFileName, System.Data.XmlWriteMode.IgnoreSchema); 
			_change = true;
		}

        public bool IsChange()
        {
            // Returns true at most once per change, because reading the flag also clears it.
            if (_change) { _change = false; return true; }
            return false;
        }
	}
}
