/*
 * Tests a StandInCreditCard that runs its transactions through a StandInGateway. Event handlers
 * are attached through ComEvents.Attach, and each one writes a short string into m_Reports, so a
 * test can check both which events were raised and in what order. xUnit builds a new instance of
 * the class for each test, so the gateway, device, provider and report list start fresh every
 * time.
 */
using System.Collections.Generic;
using CreditCardComponent;
using CreditCardLib;
using Xunit;

namespace Interop.CreditCardLib.Tests
{
    public class DeviceTests
    {
        private readonly StandInGateway m_Gateway = new StandInGateway();

        private readonly StandInCreditCard m_Device;

        private readonly _ICreditCardEvents_Event m_Events;

        private readonly List<string> m_Reports = new List<string>();

        public DeviceTests()
        {
            // The device is built on m_Gateway, so calls the tests make on the gateway
            // (ApprovePayments, Raise, StartService) show up in the device's own events and state.
            m_Device = new StandInCreditCard(m_Gateway);
            // Handlers added to m_Events are subscribed to the device's credit-card event
            // interface.
            m_Events = ComEvents.Attach<_ICreditCardEvents_Event>(m_Device);
        }

        [Fact]
        public void DeviceRunsCardTransactionsThroughItsGatewayAndReportsThemWithItsOwnIDs()
        {
            ICreditCard5 device = m_Device;
            m_Events.OnTransactionBegin += (TransID, pCardInfo, Amount) => m_Reports.Add($"begin {TransID} {Amount}");
            m_Events.OnProgressChange += (lTransID, lCur, lMax, sStatusTxt) => m_Reports.Add($"progress {lTransID} {lCur}/{lMax}");
            m_Events.OnTransactionComplete += (TransID, ErrorTxt, Result) => m_Reports.Add($"complete {TransID} {Result:X}");
            ComEvents.Attach<_ISiteCashMonetaryDeviceEvents_Event>(m_Device).OnOutpayment += amount => m_Reports.Add($"outpayment {amount}");
            object card = device.CreateCardInfo();

            // Transaction IDs start at 1. Before ApprovePayments(true), the debit completes with
            // 0x80004005 (E_FAIL) in the expected list below.
            Assert.Equal(1, device.DebitCard(card, 12.34m));
            // From here on the gateway approves, so each later transaction completes with result
            // 0.
            m_Gateway.ApprovePayments(true);
            Assert.Equal(2, device.ValidateCard(card));
            // The begin and end of a top-up both return ID 3, so a top-up counts as one device
            // transaction.
            Assert.Equal(3, device.FillUpCardBegin(card, 20m));
            Assert.Equal(3, device.FillUpCardEnd(card));
            Assert.Equal(4, device.GetCardBalance(card));
            // An outpayment raised on the gateway's event interface is expected to arrive as the
            // device's monetary OnOutpayment.
            m_Gateway.Raise<_IGatewayEvents>(sink => sink.OnOutpayment(5m));

            // Only the debit and the validation report progress, and the validation and balance
            // query begin with amount 0. The top-up has one begin/complete pair even though it
            // took two calls.
            Assert.Equal(new[]
            {
                "begin 1 12.34", "progress 1 1/2", "complete 1 80004005",
                "begin 2 0", "progress 2 1/2", "complete 2 0",
                "begin 3 20", "complete 3 0",
                "begin 4 0", "complete 4 0",
                "outpayment 5",
            }, m_Reports);
            Assert.Contains("buyer@example.org", device.CreateReceiptText("Debit 12.34", "buyer@example.org"));
            Assert.True(device.GatewayServiceEnabled(9));
            // Service 9 counts as enabled but not activated until StartService for service 9 runs
            // on the gateway itself.
            Assert.False(device.GatewayServiceActivated(9));
            ((IProcessingGateway5)m_Gateway).StartService(card, 5, 9);
            Assert.True(device.GatewayServiceActivated(9));
        }

        [Fact]
        public void DeviceStatusAndMoneyEventsReachTheirHandlers()
        {
            _ISiteCashDeviceEvents_Event status = ComEvents.Attach<_ISiteCashDeviceEvents_Event>(m_Device);
            status.OnStatusChange += () => m_Reports.Add("status");
            status.OnNewSessionSettingsAvailable += () => m_Reports.Add("settings");
            _ISiteCashMonetaryDeviceEvents_Event money = ComEvents.Attach<_ISiteCashMonetaryDeviceEvents_Event>(m_Device);
            money.OnInpayment += amount => m_Reports.Add($"in {amount}");
            money.OnOutpayment += amount => m_Reports.Add($"out {amount}");
            money.OnInpaymentFailed += () => m_Reports.Add("in failed");
            money.OnPullMoneyChange += () => m_Reports.Add("pull");
            money.OnBalanceChanged += () => m_Reports.Add("balance");

            // Raise invokes the callback on every sink attached for that DeviceBaseLib interface,
            // so each call below should reach the matching handler in call order.
            m_Device.Raise<DeviceBaseLib._ISiteCashDeviceEvents>(sink => { sink.OnStatusChange(); sink.OnNewSessionSettingsAvailable(); });
            m_Device.Raise<DeviceBaseLib._ISiteCashMonetaryDeviceEvents>(sink =>
            {
                sink.OnInpayment(2m);
                sink.OnOutpayment(1m);
                sink.OnInpaymentFailed();
                sink.OnPullMoneyChange();
                sink.OnBalanceChanged();
            });

            Assert.Equal(new[] { "status", "settings", "in 2", "out 1", "in failed", "pull", "balance" }, m_Reports);
        }

        [Fact]
        public void SwipeIsFalseWithoutASwipeHandlerAndOtherwiseTheHandlersAnswer()
        {
            object card = new StandInCardInfo();
            // This gives the device an attached sink that has no OnCardSwiped handler, and
            // SwipeCard must still return false.
            m_Events.OnTransactionComplete += (TransID, ErrorTxt, Result) => { };
            Assert.False(m_Device.SwipeCard(card));

            // This handler answers true only when it gets the same card object, which shows the
            // card is passed through unchanged.
            _ICreditCardEvents_OnCardSwipedEventHandler accept = pCardInfo => pCardInfo == card;
            m_Events.OnCardSwiped += accept;
            Assert.True(m_Device.SwipeCard(card));

            m_Events.OnCardSwiped -= accept;
            // After the accepting handler is removed, only this one answers, so SwipeCard must
            // return its false.
            m_Events.OnCardSwiped += pCardInfo => false;
            Assert.False(m_Device.SwipeCard(card));
        }

        [Fact]
        public void RemovingADeviceHandlerDetachesIt()
        {
            _ICreditCardEvents_OnTransactionCompleteEventHandler handler = (TransID, ErrorTxt, Result) => m_Reports.Add("complete");
            m_Events.OnTransactionComplete += handler;
            // Adding and then removing the same delegate instance leaves the device with no
            // completion handler.
            m_Events.OnTransactionComplete -= handler;

            ((ICreditCard5)m_Device).DebitCard(new StandInCardInfo(), 1m);

            Assert.Empty(m_Reports);
        }

        [Fact]
        public void MagneticStripeCardKeepsTrackDataByIndex()
        {
            IMagneticStripeCard stripe = new StandInMagneticStripeCard();
            // Indexes run from 1 to 3, and anything else makes StandInMagneticStripeCard throw a
            // COMException.
            stripe.PutTrackData(1, "%B4111111111111111^DOE/JOHN^29121010000?");
            stripe.PutTrackData(2, ";4111111111111111=29121010000?");
            // Clearing stores null, so HasTrackData(2) is false. Track 3 was never set and is
            // false too.
            stripe.ClearTrackData(2);

            Assert.True(stripe.HasTrackData(1));
            Assert.Equal("%B4111111111111111^DOE/JOHN^29121010000?", stripe.GetTrackData(1));
            Assert.False(stripe.HasTrackData(2));
            Assert.False(stripe.HasTrackData(3));
        }
    }
}
