namespace Pos.Data
{
    /// <summary>
    /// Klijent: the fields of one TbClients row. Id 0 means a new client; Status above 0 is active.
    /// </summary>
    public class cClient
    {
        public int Id { get; set; } = 0;
        public string Name { get; set; } = "";
        public string Address { get; set; } = "";
        public string Town { get; set; } = "";
        public string ContactName { get; set; } = "";
        public string Phone { get; set; } = "";
        public string MobilePhone { get; set; } = "";
        public string Fax { get; set; } = "";
        public string Email { get; set; } = "";
        public string PIB { get; set; } = "";
        public string Acount { get; set; } = "";
        /// <summary>Popust u stotim delovima procenta.</summary>
        public int Discount { get; set; } = 0;
        public string Note { get; set; } = "";
        public int Status { get; set; } = 1;
    }
}
