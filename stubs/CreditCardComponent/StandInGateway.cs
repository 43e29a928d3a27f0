// Stand-in for the native component's payment gateways (AuthorizeNet, Cardia, CardEase, Moneris,
// NIT, PaymentExpress, SecurePay, SecureTrading, VeriSign), which need COM and a payment provider.
// It serves all their interfaces through IProcessingGateway5 and reports through _IGatewayEvents.
// As a billing stand-in it answers every payment unpaid, unless a test's own call to
// ApprovePayments has set it to approve.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using CreditCardLib;

namespace CreditCardComponent
{
    public class StandInGateway : StandInConnectionPoints, IProcessingGateway5
    {
        public const int DebitTransaction = 1;
        public const int ValidateTransaction = 2;
        public const int FillUpTransaction = 3;
        public const int BalanceTransaction = 4;
        public const int ServiceTransaction = 5;

        internal const int S_OK = 0;
        internal const int E_FAIL = unchecked((int)0x80004005);

        private readonly List<string> m_Currencies = new List<string>();
        private readonly Dictionary<int, decimal> m_PendingFillUps = new Dictionary<int, decimal>();
        private readonly Dictionary<object, decimal> m_Balances = new Dictionary<object, decimal>(ReferenceEqualityComparer.Instance);
        private readonly HashSet<int> m_StartedServices = new HashSet<int>();
        private bool m_Approve;
        private object m_LastCard;
        private int m_LastType;
        private int m_LastTime;

        public StandInGateway() : base(typeof(_IGatewayEvents))
        {
        }

        public void ApprovePayments(bool approve)
        {
            m_Approve = approve;
        }

        public bool ServiceStarted(int lServiceID)
        {
            return m_StartedServices.Contains(lServiceID);
        }

        public void Load(object pXMLDomNode)
        {
            m_Currencies.Clear();
            m_Currencies.AddRange(((XmlElement)pXMLDomNode).GetAttribute("Currencies").Split(';', StringSplitOptions.RemoveEmptyEntries));
        }

        public void Save(object pXMLDomNode)
        {
            ((XmlElement)pXMLDomNode).SetAttribute("Currencies", string.Join(";", m_Currencies));
        }

        public void LoadDefaultSettings()
        {
            m_Currencies.Clear();
            m_Currencies.AddRange(new[] { "USD", "EUR", "GBP", "CAD" });
        }

        public void ShowConfigDialog(int hParentWnd)
        {
            // There is no dialog to show here.
        }

        public void Init(object pSiteCash, object pLogfile)
        {
            // There is no payment provider to connect to here.
        }

        public void Shutdown()
        {
        }

        public void IsCurrencySupported(string sCurSym)
        {
            if (!m_Currencies.Contains(sCurSym))
            {
                throw new COMException("Currency not supported: " + sCurSym, E_FAIL);
            }
        }

        public void DebitCard(object pCardInfo, decimal cyAmount, int lTransID)
        {
            Pay(pCardInfo, cyAmount, lTransID, DebitTransaction);
        }

        public void ValidateCard(object pCardInfo, int lTransID)
        {
            Pay(pCardInfo, 0, lTransID, ValidateTransaction);
        }

        public void FillUpCardBegin(object pCardInfo, decimal cyAmount, int lTransID)
        {
            Record(pCardInfo, FillUpTransaction);
            m_PendingFillUps[lTransID] = cyAmount;
        }

        public void FillUpCardEnd(object pCardInfo, int lTransID)
        {
            Record(pCardInfo, FillUpTransaction);
            if (!m_PendingFillUps.Remove(lTransID, out decimal amount))
            {
                Complete(lTransID, pCardInfo, "No top-up was begun under this transaction", 0, E_FAIL);
                return;
            }
            m_Balances[pCardInfo] = Balance(pCardInfo) + amount;
            Complete(lTransID, pCardInfo, "", amount, S_OK);
        }

        public void GetCardBalance(object pCardInfo, int lTransID)
        {
            Record(pCardInfo, BalanceTransaction);
            Complete(lTransID, pCardInfo, "", Balance(pCardInfo), S_OK);
        }

        public void GetLastTransactionInfo(out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime)
        {
            ppCardInfo = m_LastCard as ICreditCardInfo;
            pTransactionType = m_LastType;
            pTransactionTime = m_LastTime;
        }

        public void StartRegisterService(object pCardInfo, int lTransID)
        {
            Record(pCardInfo, ServiceTransaction);
            Complete(lTransID, pCardInfo, "", 0, S_OK);
        }

        public void StartService(object pCardInfo, int lTransID, int lServiceID)
        {
            Record(pCardInfo, ServiceTransaction);
            m_StartedServices.Add(lServiceID);
            Complete(lTransID, pCardInfo, "", 0, S_OK);
        }

        private void Pay(object pCardInfo, decimal cyAmount, int lTransID, int transactionType)
        {
            Record(pCardInfo, transactionType);
            Raise<_IGatewayEvents>(sink => sink.OnProgressChange(lTransID, 1, 2, "Authorizing"));
            if (m_Approve)
            {
                Complete(lTransID, pCardInfo, "", cyAmount, S_OK);
            }
            else
            {
                Complete(lTransID, pCardInfo, "Declined: the payment is not approved", cyAmount, E_FAIL);
            }
        }

        private decimal Balance(object pCardInfo)
        {
            return m_Balances.TryGetValue(pCardInfo, out decimal balance) ? balance : 0;
        }

        private void Record(object pCardInfo, int transactionType)
        {
            m_LastCard = pCardInfo;
            m_LastType = transactionType;
            m_LastTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private void Complete(int lTransID, object pCardInfo, string errorTxt, decimal cyAmount, int hResult)
        {
            Raise<_IGatewayEvents>(sink => sink.OnTransactionComplete(lTransID, pCardInfo, errorTxt, cyAmount, hResult));
        }
    }
}
