/*
 * Loads and saves the client settings and a list of payment types as JSON files kept in the
 * executing assembly's directory. Settings are cached in a static field shared by all instances.
 * Get returns that cache unless asked to reread, and Save writes the file and then refreshes the
 * cache. Payment types are never cached: each read goes to disk and falls back to a built-in list
 * of four types.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;

namespace WebMoneyPayManClient
{
    public class SettingsProvider : ISettingsProvider
    {
        private const string FileName = "WebMoneySettings.txt";

        private static WebMoneyClientSettings _cache = null;

        private static Logger _log = LogManager.GetCurrentClassLogger();

        private const string PaymentTypesFileName = "WebMoneyPaymentTypes.txt";

        public WebMoneyClientSettings Get(bool overrideCache)
        {
            WebMoneyClientSettings sett = new WebMoneyClientSettings();

            // These defaults are returned only when there is no usable cache and the file is
            // missing or cannot be read. They are not cached, so every later call checks the disk
            // again.
            sett.Timeout = 300;
            sett.Mode = 5;

            try
            {
                // Passing overrideCache as true skips the cache and rereads the file, which then
                // replaces the cache.
                if(_cache != null && !overrideCache)
                {
                    return _cache;
                }

                _log.Debug("Get called with FullFileName " + FullFileName);

                if(File.Exists(FullFileName))
                {
                    // The assignment stores the deserialized settings in the shared cache and also
                    // returns them.
                    return _cache = JsonConvert.DeserializeObject<WebMoneyClientSettings>(File.ReadAllText(FullFileName));
                }
            }
            catch (Exception e)
            {
                // Read or JSON errors are logged and swallowed here, so the caller gets the
                // defaults rather than an exception.
                _log.Error("Exception in Get called with FullFileName " + FullFileName + " " + e.Message);
            }

            return sett;
        }

        public WebMoneyClientSettings GetForTest()
        {
            return new WebMoneyClientSettings();
        }


        public void Save(WebMoneyClientSettings sett)
        {           
            // Serialization runs outside the try block, so its failures reach the caller as well.
            String fileContent = JsonConvert.SerializeObject(sett);
            try
            {
                File.WriteAllText(FullFileName, fileContent);
                // The cache changes only after the write succeeds, so it never holds settings that
                // failed to reach the file.
                _cache = sett;
            }
            catch (Exception)
            {

                throw;
            }
        }


        private String FullFileName
        {
            get
            {
                // The path is joined with a backslash, matching the Windows-style path that
                // GetAssemblyDirectory produces.
                return Utils.GetAssemblyDirectory() + "\\" + FileName;
            }
        }

        /// <summary>
        /// A settings Mode of 5, the value Get falls back to, matches the last entry here.
        /// </summary>
        public Mode[] GetModesList()
        {
            return new Mode[] { new Mode("Оплата по статическому qr коду", 1), new Mode("Оплата по qr визитке", 4), new Mode("Оплата по qr чеку", 5) };
        }

        public void SavePaymentTypes(WebMoneyPaymentTypes pTypes)
        {
            _log.Debug("SavePaymentTypes called with FullFileName " + FullPaymentTypesFileName);
            String fileContent = JsonConvert.SerializeObject(pTypes);
            try
            {
                File.WriteAllText(FullPaymentTypesFileName, fileContent);
            }
            catch (Exception e)
            {
                _log.Error("Exception in SavePaymentTypes called with FullFileName " + FullPaymentTypesFileName + " " + e.Message);
                throw;
            }

        }

        private String FullPaymentTypesFileName
        {
            get
            {
                return Utils.GetAssemblyDirectory() + "\\" + PaymentTypesFileName;
            }
        }

        /// <summary>
        /// Unlike Get, this method has no cache, so every call rereads the file. A failure is
        /// logged and the defaults are returned.
        /// </summary>
        public WebMoneyPaymentTypes GetPaymentTypes()
        {
            WebMoneyPaymentTypes pTypes = GetDefaultPaymentTypes();

            try
            {
                _log.Debug("GetPaymentTypes called with FullFileName " + FullPaymentTypesFileName);

                if (File.Exists(FullPaymentTypesFileName))
                {
                    return JsonConvert.DeserializeObject<WebMoneyPaymentTypes>(File.ReadAllText(FullPaymentTypesFileName));
                }
            }
            catch (Exception e)
            {
                _log.Error("Exception in GetWallets called with FullFileName " + FullPaymentTypesFileName + " " + e.Message);
            }

            return pTypes;
        }

        /// <summary>
        /// A new list is built on each call, so a caller that changes it does not affect later
        /// defaults.
        /// </summary>
        private WebMoneyPaymentTypes GetDefaultPaymentTypes()
        {
            WebMoneyPaymentTypes paymentTypes = new WebMoneyPaymentTypes();

            paymentTypes.PaymentTypes = new List<WebMoneyPaymentType>();

            paymentTypes.PaymentTypes.Add(new WebMoneyPaymentType() { WebMoneyCode= "sbp", InternalNum=1, Description="СБП" });
            paymentTypes.PaymentTypes.Add(new WebMoneyPaymentType() { WebMoneyCode= "webmoney", InternalNum=2, Description="Вебмани" });
            paymentTypes.PaymentTypes.Add(new WebMoneyPaymentType() { WebMoneyCode= "wechatpay", InternalNum=3, Description="Вичат" });
            paymentTypes.PaymentTypes.Add(new WebMoneyPaymentType() { WebMoneyCode= "alipay", InternalNum=4, Description="Алипей" });




            return paymentTypes;
        }

    }
}
