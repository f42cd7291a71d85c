using System;
using ProcessingClient;
using WebMoneyPayManClient;

// The libraries as a register uses them: settings, modes, payment types, a scanned card and a payment log line.
ISettingsProvider provider = new SettingsProvider();

var sett = new WebMoneyClientSettings { Mode = 5, ServerAddress = "http://localhost:8080", ServiceAddress = "pay", Timeout = 300 };
sett.Settings.Add(new WebMoneyClientPosSettings { PosNum = "1" });
provider.Save(sett);
Console.WriteLine(provider.Get(true).ToLogString());

foreach (Mode mode in provider.GetModesList())
    Console.WriteLine($"mode {mode.Number}: {mode.Name}");

foreach (WebMoneyPaymentType type in provider.GetPaymentTypes().PaymentTypes)
    Console.WriteLine($"payment type {type.InternalNum}: {type.WebMoneyCode} {type.Description}");

Console.WriteLine("WebMoney id: " + VCardParser.ParseCard(args.Length > 0 ? args[0] : ""));

var pay = new PayInfo { Amount = 1500, CardNumber = "4000", KKMNumber = 1, CheckNumber = 42, RRN = "123456", CardInputType = 1 };
Console.WriteLine(pay);
