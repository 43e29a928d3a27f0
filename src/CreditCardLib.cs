/*
 * Classes that receive COM events by implementing an event interface and passing each call on to a
 * matching public delegate field. When that field is null the call does nothing, except
 * OnCardSwiped, which then returns false. Handlers can be assigned to the fields or cleared at any
 * time, and the next event uses whatever is stored then. Each constructor is internal and starts
 * every delegate field as null and every m_dwCookie field as 0.
 */
using System.Runtime.InteropServices;
using DeviceBaseLib;

namespace CreditCardLib
{
    /// <summary>
    /// FHidden hides this class in type-library browsing. ClassInterfaceType.None means no class
    /// interface is generated, so COM reaches the object only through _ISiteCashDeviceEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISiteCashDeviceEvents_SinkHelper : _ISiteCashDeviceEvents
    {
        /// <summary>
        /// While this is null, OnStatusChange returns without doing anything, so an event raised
        /// before a handler is assigned is lost.
        /// </summary>
        public _ISiteCashDeviceEvents_OnStatusChangeEventHandler m_OnStatusChangeDelegate;

        public _ISiteCashDeviceEvents_OnNewSessionSettingsAvailableEventHandler m_OnNewSessionSettingsAvailableDelegate;

        /// <summary>
        /// Set to 0 in the constructor; nothing else in this class reads or writes it.
        /// </summary>
        public int m_dwCookie;

        public void OnStatusChange()
        {
            if (m_OnStatusChangeDelegate != null)
            {
                m_OnStatusChangeDelegate();
            }
        }

        /// <summary>
        /// Takes no arguments, so the handler learns only that new settings exist and must fetch
        /// them some other way.
        /// </summary>
        public void OnNewSessionSettingsAvailable()
        {
            if (m_OnNewSessionSettingsAvailableDelegate != null)
            {
                m_OnNewSessionSettingsAvailableDelegate();
            }
        }

        /// <summary>
        /// Internal, so instances can be made only inside this assembly.
        /// </summary>
        internal _ISiteCashDeviceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnStatusChangeDelegate = null;
            m_OnNewSessionSettingsAvailableDelegate = null;
        }
    }

    /// <summary>
    /// Handles four card events. Only OnCardSwiped returns a value to the caller.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ICreditCardEvents_SinkHelper : _ICreditCardEvents
    {
        public _ICreditCardEvents_OnCardSwipedEventHandler m_OnCardSwipedDelegate;

        public _ICreditCardEvents_OnTransactionBeginEventHandler m_OnTransactionBeginDelegate;

        public _ICreditCardEvents_OnTransactionCompleteEventHandler m_OnTransactionCompleteDelegate;

        public _ICreditCardEvents_OnProgressChangeEventHandler m_OnProgressChangeDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The &amp;&amp; short-circuits. With no handler the result is false and no handler runs.
        /// Otherwise the handler's own bool is returned, so a handler returning true yields true.
        /// </summary>
        public bool OnCardSwiped(object pCardInfo)
        {
            return m_OnCardSwipedDelegate != null && m_OnCardSwipedDelegate(pCardInfo);
        }

        /// <summary>
        /// Amount is a decimal and reaches the handler unchanged, with no rounding or range check.
        /// </summary>
        public void OnTransactionBegin(int TransID, object pCardInfo, decimal Amount)
        {
            if (m_OnTransactionBeginDelegate != null)
            {
                m_OnTransactionBeginDelegate(TransID, pCardInfo, Amount);
            }
        }

        /// <summary>
        /// ErrorTxt and Result are forwarded as received, including a null ErrorTxt.
        /// </summary>
        public void OnTransactionComplete(int TransID, string ErrorTxt, int Result)
        {
            if (m_OnTransactionCompleteDelegate != null)
            {
                m_OnTransactionCompleteDelegate(TransID, ErrorTxt, Result);
            }
        }

        /// <summary>
        /// The lTransID, lCur and lMax values are passed through unchecked; an lMax of 0 reaches
        /// the handler unchanged, so any percentage worked out from them must guard the division.
        /// </summary>
        public void OnProgressChange(int lTransID, int lCur, int lMax, string sStatusTxt)
        {
            if (m_OnProgressChangeDelegate != null)
            {
                m_OnProgressChangeDelegate(lTransID, lCur, lMax, sStatusTxt);
            }
        }

        /// <summary>
        /// Clears all four delegates, so none of the events reach a handler until one is assigned.
        /// </summary>
        internal _ICreditCardEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCardSwipedDelegate = null;
            m_OnTransactionBeginDelegate = null;
            m_OnTransactionCompleteDelegate = null;
            m_OnProgressChangeDelegate = null;
        }
    }

    /// <summary>
    /// Handles three gateway events: completion, progress and outpayment.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IGatewayEvents_SinkHelper : _IGatewayEvents
    {
        public _IGatewayEvents_OnTransactionCompleteEventHandler m_OnTransactionCompleteDelegate;

        public _IGatewayEvents_OnProgressChangeEventHandler m_OnProgressChangeDelegate;

        public _IGatewayEvents_OnOutpaymentEventHandler m_OnOutpaymentDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The pCreditCardInfo, ErrorTxt and hResult values go to the handler exactly as received,
        /// even when null or empty.
        /// </summary>
        public void OnTransactionComplete(int lTransID, object pCreditCardInfo, string ErrorTxt, decimal cyAmount, int hResult)
        {
            if (m_OnTransactionCompleteDelegate != null)
            {
                m_OnTransactionCompleteDelegate(lTransID, pCreditCardInfo, ErrorTxt, cyAmount, hResult);
            }
        }

        /// <summary>
        /// Same signature as the card sink's OnProgressChange, but it uses its own delegate field
        /// and type, so each sink needs its own handler.
        /// </summary>
        public void OnProgressChange(int lTransID, int lCur, int lMax, string sStatusTxt)
        {
            if (m_OnProgressChangeDelegate != null)
            {
                m_OnProgressChangeDelegate(lTransID, lCur, lMax, sStatusTxt);
            }
        }

        /// <summary>
        /// This outpayment delegate is separate from the one in
        /// _ISiteCashMonetaryDeviceEvents_SinkHelper, so setting one does not set the other.
        /// </summary>
        public void OnOutpayment(decimal acy_Amount)
        {
            if (m_OnOutpaymentDelegate != null)
            {
                m_OnOutpaymentDelegate(acy_Amount);
            }
        }

        internal _IGatewayEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnTransactionCompleteDelegate = null;
            m_OnProgressChangeDelegate = null;
            m_OnOutpaymentDelegate = null;
        }
    }

    /// <summary>
    /// Handles five money-device events. Two carry a decimal amount and three carry no data.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISiteCashMonetaryDeviceEvents_SinkHelper : _ISiteCashMonetaryDeviceEvents
    {
        public _ISiteCashMonetaryDeviceEvents_OnInpaymentEventHandler m_OnInpaymentDelegate;

        public _ISiteCashMonetaryDeviceEvents_OnOutpaymentEventHandler m_OnOutpaymentDelegate;

        public _ISiteCashMonetaryDeviceEvents_OnInpaymentFailedEventHandler m_OnInpaymentFailedDelegate;

        public _ISiteCashMonetaryDeviceEvents_OnPullMoneyChangeEventHandler m_OnPullMoneyChangeDelegate;

        public _ISiteCashMonetaryDeviceEvents_OnBalanceChangedEventHandler m_OnBalanceChangedDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The amount is passed on as given, with no sign or range check.
        /// </summary>
        public void OnInpayment(decimal amount)
        {
            if (m_OnInpaymentDelegate != null)
            {
                m_OnInpaymentDelegate(amount);
            }
        }

        public void OnOutpayment(decimal amount)
        {
            if (m_OnOutpaymentDelegate != null)
            {
                m_OnOutpaymentDelegate(amount);
            }
        }

        /// <summary>
        /// Carries no reason or amount, so a handler cannot tell which inpayment failed.
        /// </summary>
        public void OnInpaymentFailed()
        {
            if (m_OnInpaymentFailedDelegate != null)
            {
                m_OnInpaymentFailedDelegate();
            }
        }

        public void OnPullMoneyChange()
        {
            if (m_OnPullMoneyChangeDelegate != null)
            {
                m_OnPullMoneyChangeDelegate();
            }
        }

        /// <summary>
        /// Signals only that the balance changed. A handler must read the new value some other way.
        /// </summary>
        public void OnBalanceChanged()
        {
            if (m_OnBalanceChangedDelegate != null)
            {
                m_OnBalanceChangedDelegate();
            }
        }

        /// <summary>
        /// Every delegate starts null, so all five events are ignored until handlers are assigned.
        /// </summary>
        internal _ISiteCashMonetaryDeviceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnInpaymentDelegate = null;
            m_OnOutpaymentDelegate = null;
            m_OnInpaymentFailedDelegate = null;
            m_OnPullMoneyChangeDelegate = null;
            m_OnBalanceChangedDelegate = null;
        }
    }
}
