/*
 * Holds the client configuration: global connection values plus a list of per-POS settings, with
 * payment-type mappings kept in separate classes. GetByPosId looks up one POS entry, and
 * ToLogString flattens the values into one line, leaving out Timeout and
 * MaxFailGetOutInvoicesCountBeforeError.
 */
using System.Collections.Generic;

namespace WebMoneyPayManClient
{
    public class WebMoneyClientSettings
    {
        public int Mode { get; set; }
        public string ServerAddress { get; set; }
        public string ServiceAddress { get; set; }
        public int Timeout { get; set; }
        public int MaxFailGetOutInvoicesCountBeforeError { get; set; }
        public List<WebMoneyClientPosSettings> Settings { get; set; }

        public WebMoneyClientSettings()
        {
            Settings = new List<WebMoneyClientPosSettings>();
        }
        public WebMoneyClientPosSettings GetByPosId(string posId)
        {
            // Returns the first entry whose PosNum equals posId, or the default value when none
            // matches; later duplicates are never reached.
            return Settings.Find(m => m.PosNum == posId);
        }
        public bool IsEmpty()
        {
            // Looks only at the per-POS list; the global values play no part.
            if (Settings.Count == 0)
            {
                return true;
            }
            else
                return false;
        }
        public string ToLogString()
        {
            string posSettings = "";
            foreach (WebMoneyClientPosSettings ws in Settings)
            {
                // Each entry gets a trailing space, so a non-empty result ends with a space and an
                // empty list yields an empty string.
                posSettings += ws.ToLogString() + " ";
            }
            
            return $"Mode:{Mode} ServerAddress:{ServerAddress} ServiceAddress:{ServiceAddress} Settings:{posSettings}";
        }
    }

    public class WebMoneyPaymentType
    {
        public string WebMoneyCode { get; set; }
        public int InternalNum { get; set; }
        public string Description { get; set; }
    }

    public class WebMoneyPaymentTypes
    {
        // Настройки типов оплат для операций WebMoney
        public List<WebMoneyPaymentType> PaymentTypes { get; set; }

        public WebMoneyPaymentTypes()
        {
            PaymentTypes = new List<WebMoneyPaymentType>();
        }
    }
}
