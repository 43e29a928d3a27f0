/*
 * Tests StandInGateway on its own, through IProcessingGateway and IProcessingGateway5.
 * AttachReports records completion, progress and outpayment events as strings in m_Reports, and
 * each test compares that list with the expected sequence. The tests cover settings round-trips,
 * approval state, transaction bookkeeping and how handlers are detached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using CreditCardComponent;
using CreditCardLib;
using Xunit;

namespace Interop.CreditCardLib.Tests
{
    public class GatewayTests
    {
        private readonly StandInGateway m_Gateway = new StandInGateway();

        private readonly List<string> m_Reports = new List<string>();

        /// <summary>
        /// The provider is returned so a test can remove handlers from it or dispose it. hResult is
        /// written in hex, for example 80004005.
        /// </summary>
        private _IGatewayEvents_Event AttachReports()
        {
            _IGatewayEvents_Event events = ComEvents.Attach<_IGatewayEvents_Event>(m_Gateway);
            events.OnTransactionComplete += (lTransID, pCreditCardInfo, ErrorTxt, cyAmount, hResult) => m_Reports.Add($"complete {lTransID} {cyAmount} {hResult:X}");
            events.OnProgressChange += (lTransID, lCur, lMax, sStatusTxt) => m_Reports.Add($"progress {lTransID} {lCur}/{lMax}");
            events.OnOutpayment += acy_Amount => m_Reports.Add($"outpayment {acy_Amount}");
            return events;
        }

        [Fact]
        public void GatewaySettingsSurviveSaveAndLoadAndUnsupportedCurrencyIsACOMException()
        {
            IProcessingGateway gateway = m_Gateway;
            gateway.Init(null, null);
            gateway.LoadDefaultSettings();
            XmlElement settings = new XmlDocument().CreateElement("Gateway");
            // The element is never appended to its document; Save only has to fill the element so
            // that a separate gateway can Load from it.
            gateway.Save(settings);
            gateway.ShowConfigDialog(0);
            gateway.Shutdown();

            IProcessingGateway loaded = new StandInGateway();
            loaded.Load(settings);
            loaded.IsCurrencySupported("EUR");
            // EUR passes, but a currency the gateway does not support raises a COMException rather
            // than returning a value.
            Assert.Throws<COMException>(() => loaded.IsCurrencySupported("XTS"));
        }

        [Fact]
        public void DebitAndValidateReportProgressAndResultThroughGatewayEvents()
        {
            AttachReports();
            IProcessingGateway gateway = m_Gateway;
            // The gateway reports under the caller's transaction ID (7, then 8). The debit fails
            // with 80004005 because payments are not approved yet, and its completion still
            // carries 12.34.
            gateway.DebitCard(new StandInCardInfo(), 12.34m, 7);
            m_Gateway.ApprovePayments(true);
            gateway.ValidateCard(new StandInCardInfo(), 8);
            m_Gateway.Raise<_IGatewayEvents>(sink => sink.OnOutpayment(5m));

            Assert.Equal(new[] { "progress 7 1/2", "complete 7 12.34 80004005", "progress 8 1/2", "complete 8 0 0", "outpayment 5" }, m_Reports);
        }

        [Fact]
        public void PrepaidCardIsToppedUpQueriedAndServiced()
        {
            AttachReports();
            IProcessingGateway5 gateway = m_Gateway;
            StandInCardInfo card = new StandInCardInfo();
            // FillUpCardBegin raises nothing. Only FillUpCardEnd completes ID 1 with 20, and the
            // balance query then reports 20 as its amount.
            gateway.FillUpCardBegin(card, 20m, 1);
            gateway.FillUpCardEnd(card, 1);
            gateway.GetCardBalance(card, 2);
            gateway.StartRegisterService(card, 3);
            gateway.StartService(card, 4, 9);
            // These describe the most recent transaction, the StartService call, which is expected
            // to have the same card object, the ServiceTransaction type and a non-zero time.
            gateway.GetLastTransactionInfo(out ICreditCardInfo lastCard, out int lastType, out int lastTime);

            Assert.Equal(new[] { "complete 1 20 0", "complete 2 20 0", "complete 3 0 0", "complete 4 0 0" }, m_Reports);
            Assert.Same(card, lastCard);
            Assert.Equal(StandInGateway.ServiceTransaction, lastType);
            Assert.NotEqual(0, lastTime);
        }

        [Fact]
        public void RemovingAHandlerDetachesOnlyItsSinkAndAHandlerNeverAddedIsIgnored()
        {
            _IGatewayEvents_Event events = ComEvents.Attach<_IGatewayEvents_Event>(m_Gateway);
            _IGatewayEvents_OnTransactionCompleteEventHandler removed = (lTransID, pCreditCardInfo, ErrorTxt, cyAmount, hResult) => m_Reports.Add("removed");
            events.OnTransactionComplete += removed;
            events.OnTransactionComplete += (lTransID, pCreditCardInfo, ErrorTxt, cyAmount, hResult) => m_Reports.Add("kept");
            events.OnTransactionComplete -= removed;
            // This is a new delegate that was never subscribed, so removing it is expected to do
            // nothing and not throw.
            events.OnTransactionComplete -= (lTransID, pCreditCardInfo, ErrorTxt, cyAmount, hResult) => m_Reports.Add("never added");
            events.OnProgressChange -= (lTransID, lCur, lMax, sStatusTxt) => m_Reports.Add("never added");

            ((IProcessingGateway)m_Gateway).DebitCard(new StandInCardInfo(), 1m, 1);

            Assert.Equal(new[] { "kept" }, m_Reports);
        }

        [Fact]
        public void DisposingTheProviderDetachesEverySink()
        {
            ((IDisposable)AttachReports()).Dispose();

            ((IProcessingGateway)m_Gateway).DebitCard(new StandInCardInfo(), 1m, 1);
            m_Gateway.Raise<_IGatewayEvents>(sink => sink.OnOutpayment(1m));

            Assert.Empty(m_Reports);
        }
    }
}
