using System;

namespace WebMoneyPayManClient
{
    public class VCardParser
    {

        public static long ParseCard(String vcard)
        {
            try
            {
                long n;
                if (long.TryParse(vcard, out n))
                {
                    return n;
                }


                if (vcard.StartsWith("http"))
                {
                    String[] parts = vcard.Split('/');
                    return Convert.ToInt64(parts[parts.Length - 1]);
                }


                vcard = vcard.Replace("\t", "");

                // Only CRLF separates lines here, so LF-only text stays one line and matches only
                // if it starts with a prefix.
                String[] lines = vcard.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                foreach (string s in lines)
                {
                    if (s.StartsWith("X-WEBMONEY-ID"))
                    {
                        // For example, "X-WEBMONEY-ID:123" becomes "123" and then 123.
                        return Convert.ToInt64(s.Replace("X-WEBMONEY-ID", "").Replace(":", ""));
                    }
                    if (s.StartsWith("wmk://"))
                    {
                        return Convert.ToInt64(s.Replace("wmk://", "").Replace(":", ""));
                    }
                }

                return 0;
            }
            catch (Exception)
            {

                // Null input also ends here, because StartsWith throws after TryParse fails.
                return 0;
            }


        }


    }
}
