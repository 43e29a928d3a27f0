// Stand-in for the native component's credit-card device (CreditCard), which needs COM and a card
// reader. SwipeCard is the reader's call. The device works with the gateway it is given: it attaches
// to the gateway's events through the library's own _IGatewayEvents_EventProvider and passes what
// the gateway reports into NotifyOnTransactionComplete, NotifyOnProgressChange and
// NotifyOnOutpayment, which raise them to the device's own handlers. Its status and money events
// are raised when asked, through Raise.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CreditCardLib;
using DeviceBaseLib;

namespace CreditCardComponent
{
    public class StandInCreditCard : StandInConnectionPoints, ICreditCard5
    {
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        private readonly IProcessingGateway m_Gateway;
        private readonly Dictionary<object, int> m_FillUps = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private int m_LastTransID;

        public StandInCreditCard(IProcessingGateway gateway) : base(typeof(_ICreditCardEvents), typeof(_ISiteCashDeviceEvents), typeof(_ISiteCashMonetaryDeviceEvents))
        {
            m_Gateway = gateway;
            _IGatewayEvents_Event gatewayEvents = ComEvents.Attach<_IGatewayEvents_Event>(gateway);
            gatewayEvents.OnTransactionComplete += NotifyOnTransactionComplete;
            gatewayEvents.OnProgressChange += NotifyOnProgressChange;
            gatewayEvents.OnOutpayment += NotifyOnOutpayment;
        }

        /// <summary>
        /// A card is swiped through the reader: true when a handler of OnCardSwiped accepts it.
        /// </summary>
        public bool SwipeCard(object pCardInfo)
        {
            return Sinks<_ICreditCardEvents>().Select(sink => sink.OnCardSwiped(pCardInfo)).ToList().Contains(true);
        }

        public object CreateCardInfo()
        {
            return new StandInCardInfo();
        }

        public int DebitCard(object pCardInfo, decimal Amount)
        {
            int lTransID = Begin(pCardInfo, Amount);
            m_Gateway.DebitCard(pCardInfo, Amount, lTransID);
            return lTransID;
        }

        public int ValidateCard(object pCardInfo)
        {
            int lTransID = Begin(pCardInfo, 0);
            m_Gateway.ValidateCard(pCardInfo, lTransID);
            return lTransID;
        }

        public string CreateReceiptText(object pTransactionData, string EmailAddr)
        {
            return string.Join(Environment.NewLine, "Receipt", pTransactionData, "Sent to " + EmailAddr);
        }

        public int FillUpCardBegin(object pCardInfo, decimal cyAmount)
        {
            int lTransID = Begin(pCardInfo, cyAmount);
            m_FillUps[pCardInfo] = lTransID;
            PrepaidGateway().FillUpCardBegin(pCardInfo, cyAmount, lTransID);
            return lTransID;
        }

        public int FillUpCardEnd(object pCardInfo)
        {
            m_FillUps.Remove(pCardInfo, out int lTransID);
            PrepaidGateway().FillUpCardEnd(pCardInfo, lTransID);
            return lTransID;
        }

        public int GetCardBalance(object pCardInfo)
        {
            int lTransID = Begin(pCardInfo, 0);
            PrepaidGateway().GetCardBalance(pCardInfo, lTransID);
            return lTransID;
        }

        public void NotifyOnTransactionComplete(int lTransID, object pCreditCardInfo, string ErrorTxt, decimal cyAmount, int hResult)
        {
            Raise<_ICreditCardEvents>(sink => sink.OnTransactionComplete(lTransID, ErrorTxt, hResult));
        }

        public void NotifyOnProgressChange(int lTransID, int lCur, int lMax, string sStatusTxt)
        {
            Raise<_ICreditCardEvents>(sink => sink.OnProgressChange(lTransID, lCur, lMax, sStatusTxt));
        }

        public void NotifyOnOutpayment(decimal acy_Amount)
        {
            Raise<_ISiteCashMonetaryDeviceEvents>(sink => sink.OnOutpayment(acy_Amount));
        }

        public bool GatewayServiceEnabled(int lServiceID)
        {
            return m_Gateway is IProcessingGateway5;
        }

        public bool GatewayServiceActivated(int lServiceID)
        {
            return m_Gateway is StandInGateway gateway && gateway.ServiceStarted(lServiceID);
        }

        private int Begin(object pCardInfo, decimal amount)
        {
            int lTransID = ++m_LastTransID;
            Raise<_ICreditCardEvents>(sink => sink.OnTransactionBegin(lTransID, pCardInfo, amount));
            return lTransID;
        }

        private IProcessingGateway3 PrepaidGateway()
        {
            return m_Gateway as IProcessingGateway3 ?? throw new COMException("The gateway has no prepaid cards", E_NOINTERFACE);
        }
    }
}
