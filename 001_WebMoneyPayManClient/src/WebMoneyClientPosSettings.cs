/*
 * Holds one PosNum value and renders it for log lines.
 */
namespace WebMoneyPayManClient
{
    public class WebMoneyClientPosSettings
    {
        public string PosNum { get; set; }

        public string ToLogString()
        {
            return $"PosNum:{PosNum}";
        }
    }
}
