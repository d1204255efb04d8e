namespace Pos.Data
{
    /// <summary>
    /// Payment split of one bill: cash, card and cheque amounts, the client ID and the bill total.
    /// </summary>
    public class cBill
    {
        #region Polja

        private int _payCash;
        private int _payCard;
        private int _payCheque;
        /// <summary>
        /// The total is a long while each payment is an int. A sum of the payments should be done
        /// in long to avoid int overflow.
        /// </summary>
        private long _total;
        private int _clientID;

        #endregion

        #region Konstruktori

        /// <summary>
        /// Every field starts at 0. Calling Init again resets the bill for reuse.
        /// </summary>
        public cBill() { Init(); }
        #endregion

        #region Metode
        
        /// <summary>
        /// Inicijalizacija svih polja
        /// </summary>
        public void Init()
        {
            // A client ID of 0 means no client has been set.
            _clientID = 0;
            _payCard = 0;
            _payCash = 0;
            _payCheque = 0;
            _total = 0;
        }

        #endregion
        #region Properties
        /// <summary>
        /// Get, Set gotovinskog plaćanja
        /// </summary>
        public int Cash
        {
            get { return _payCash; }
            set { _payCash = value; }
        }
        /// <summary>
        /// Get, Set kartičnog plaćanja
        /// </summary>
        public int Card
        {
            get { return _payCard; }
            set { _payCard = value; }
        }
        /// <summary>
        /// Get, Set plaćanja čekom
        /// </summary>
        public int Cheque
        {
            get { return _payCheque; }
            set { _payCheque = value; }
        }
        /// <summary>
        /// Get, Set ID klijenta
        /// </summary>
        public int ClientID
        {
            get { return _clientID; }
            set { _clientID = value; }
        }
        /// <summary>
        /// Get, Set ukupne sume
        /// </summary>
        public long TotalAmount
        {
            get { return _total; }
            set { _total = value; }
        }
        #endregion
    }
}
