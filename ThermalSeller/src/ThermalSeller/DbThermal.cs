namespace ThermalSeller
{
    /// <summary>
    /// The register's four data tables. Created before Global.LocalFolder is known, so the folders
    /// are given only to Load; each table creates its missing folder itself.
    /// </summary>
    public class DbThermal
    {
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(DbThermal));

        private tbItems m_items = new tbItems();
        private tbUsers m_users = new tbUsers();
        private tbClient m_clients = new tbClient();
        private tbFiscalReceipts m_sale = new tbFiscalReceipts();
        private string m_saleRoot;

        /// <summary>
        /// RootPath is LocalFolder\Data. Items get a folder of their own, because every *.xml
        /// there is read as an items file; receipts go to DbSale, where VirtualPrinter keeps the
        /// open receipt.
        /// </summary>
        public void Load(string RootPath)
        {
            m_log.Info("Loading database from " + RootPath);
            m_saleRoot = RootPath + "\\DbSale";
            m_items.Load(RootPath + "\\DbItems");
            m_users.Load(RootPath + "\\DbUsers");
            m_clients.Load(RootPath + "\\DbClients");
            m_sale.Load(m_saleRoot);
        }

        public tbItems Items { get { return m_items; } }
        public tbUsers Users { get { return m_users; } }
        public tbClient Clients { get { return m_clients; } }
        public tbFiscalReceipts Sale { get { return m_sale; } }
        /// <summary>Folder of the daily receipt files, for tbFiscalReceipts.LoadAll.</summary>
        public string SaleRoot { get { return m_saleRoot; } }
    }
}
