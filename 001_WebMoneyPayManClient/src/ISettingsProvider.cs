/*
 * Declares one interface for loading, caching and saving client settings and payment types, and
 * for listing the available modes.
 */
namespace WebMoneyPayManClient
{
    public interface ISettingsProvider
    {
        WebMoneyClientSettings Get(bool overrideCache);
        WebMoneyClientSettings GetForTest();
        void Save(WebMoneyClientSettings sett);
        Mode[] GetModesList();
        void SavePaymentTypes(WebMoneyPaymentTypes pTypes);
        WebMoneyPaymentTypes GetPaymentTypes();
    }
}
