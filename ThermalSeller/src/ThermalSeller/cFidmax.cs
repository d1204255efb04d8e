/*
 * Wraps a native fidmax.dll function that produces a code, which Synchronize puts into printed
 * info lines. The static constructor runs on first use of the class. It moves the working
 * directory to the executable's folder, marks the feature active only if the DLL exists there, and
 * takes partner and location IDs from the account of client 1. fidmaxGenerateCodeFun converts the
 * amount and the cash-register string and passes them, with the current UTC file time, to the
 * native call.
 */
using log4net;
using log4net.Config;
using Pos.Data;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ThermalSeller
{
    class cFidmax
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(cFidmax));

        static cFidmax()
        {
            // This replaces the process-wide current directory that Main set.
            System.IO.Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));

            _isActive = File.Exists("fidmax.dll");

            if (_isActive)
            {
                Pos.Define.DsClients.TbClientsRow client = Global.dbThermal.Clients.Table.FindByClID(1);
                if (client != null)
                {
                    Pos.Data.cClient c = tbClient.Row2Client(client);

                    // The account of client 1 is expected in the form "partner-location". Without
                    // a dash both IDs stay 0, and a part that is not a number gives 0.
                    string[] acounts = c.Acount.Split('-');
                    if (acounts.Length > 1)
                    {
                        Int32.TryParse(acounts[0], out _partnerId);
                        Int32.TryParse(acounts[1], out _locationId);
                    }
                }
            }
        }

        private static bool _isActive;
        private static int _partnerId;
        private static int _locationId;

        public static bool FidmaxActive
        {
            get { return _isActive; }
        }

        [DllImport("fidmax.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string fidmaxGenerateCode(ulong timestamp, float amount,
                                                       ulong receiptId, int partnerId,
                                                       int locationId, int cashRegisterId);

        public static string fidmaxGenerateCodeFun( long lAmount, int receiptId, string sCashRegisterId)
        {
            float amount = 0;
            ulong timestamp = (ulong)System.DateTime.Now.ToFileTimeUtc();
            // int.Parse throws on a non-numeric register ID, and the exception goes to the caller.
            int CashRegisterId = int.Parse(sCashRegisterId);

            // The value from cData.MaskValue is rounded to two decimals before it is narrowed to
            // float.
            amount = (float)(float)decimal.Round(Convert.ToDecimal(cData.MaskValue(lAmount)), 2);

            return fidmaxGenerateCode(timestamp, amount, (ulong)receiptId, _partnerId, _locationId, CashRegisterId);
        }
    }
}
