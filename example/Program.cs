// Uses Interop.CreditCardLib as a caller would. There is no COM here, so the stand-in component of
// stubs/ takes the place of "new Moneris()", and ComEvents.Attach that of the runtime's event glue.
using System;
using CreditCardComponent;
using CreditCardLib;

StandInGateway standIn = new StandInGateway();
IProcessingGateway5 gateway = standIn;
_IGatewayEvents_Event events = ComEvents.Attach<_IGatewayEvents_Event>(standIn);
_IGatewayEvents_OnProgressChangeEventHandler onProgress = (lTransID, lCur, lMax, sStatusTxt) =>
    Console.WriteLine($"Transaction {lTransID}: {sStatusTxt} ({lCur} of {lMax})");
_IGatewayEvents_OnTransactionCompleteEventHandler onComplete = (lTransID, pCreditCardInfo, ErrorTxt, cyAmount, hResult) =>
    Console.WriteLine($"Transaction {lTransID} complete: amount {cyAmount}, HRESULT 0x{hResult:X8} {ErrorTxt}");
events.OnProgressChange += onProgress;
events.OnTransactionComplete += onComplete;

gateway.Init(null, null);
// Fills the currency list that IsCurrencySupported checks. Without it the check below throws a
// COMException, and the message after it is never printed.
gateway.LoadDefaultSettings();
gateway.IsCurrencySupported("EUR");
Console.WriteLine("EUR is supported");

StandInCardInfo card = new StandInCardInfo();
Console.WriteLine("Debit 12.50:");
// ApprovePayments is never called, so this debit is declined. onProgress prints 1 of 2 with the
// authorizing text, then onComplete prints HRESULT 0x80004005 with the decline text.
gateway.DebitCard(card, 12.50m, 1);
Console.WriteLine("Top up 20.00:");
// Begin and End pass the same transaction ID, because End credits the 20.00 stored under that ID.
// The balance query then reports 20.00.
gateway.FillUpCardBegin(card, 20.00m, 2);
gateway.FillUpCardEnd(card, 2);
Console.WriteLine("Balance:");
gateway.GetCardBalance(card, 3);

// Removing the handlers unadvises their sinks, so the device debit below is reported only through
// the device's own events.
events.OnProgressChange -= onProgress;
events.OnTransactionComplete -= onComplete;

StandInCreditCard reader = new StandInCreditCard(standIn);
ICreditCard5 device = reader;
_ICreditCardEvents_Event deviceEvents = ComEvents.Attach<_ICreditCardEvents_Event>(reader);
deviceEvents.OnCardSwiped += pCardInfo => pCardInfo is ICreditCardInfo;
deviceEvents.OnTransactionComplete += (TransID, ErrorTxt, Result) =>
    Console.WriteLine($"Device transaction {TransID} complete: HRESULT 0x{Result:X8} {ErrorTxt}");
object swiped = device.CreateCardInfo();
Console.WriteLine($"Card swiped, accepted: {reader.SwipeCard(swiped)}");
Console.WriteLine("Device debit 5.00:");
// The device gives this debit its own transaction ID, 1, and relays the gateway's declined result
// to the handler above.
device.DebitCard(swiped, 5.00m);
gateway.Shutdown();
