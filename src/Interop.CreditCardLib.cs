/*
 * Declares managed entry points for COM components: three gateway classes and CreditCardClass.
 * None has a managed body; every method is extern with InternalCall, so each call goes to the COM
 * object the runtime activated from the class GUID, with arguments converted as each MarshalAs
 * attribute says. Gateway operations take a caller-supplied lTransID and return nothing. The
 * matching CreditCardClass operations take no ID and return an int. Both kinds expose events
 * through the COM connection points named in ComSourceInterfaces.
 */
namespace CreditCardLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID makes new AuthorizeNetClass() activate the registered COM class
    /// instead of building a managed object; if nothing is registered under the GUID, construction
    /// throws a COMException. ClassInterfaceType.None means no class interface is produced, so
    /// members are reached through the implemented interfaces.
    /// </summary>
    [GuidAttribute("8ABB5F16-9CA7-4974-AC29-5CF2AAA49C25")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("CreditCardLib._IGatewayEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AuthorizeNetClass : IProcessingGateway, AuthorizeNet, _IGatewayEvents_Event {
        
        /// <summary>
        /// The argument crosses as IDispatch, so whatever is passed must be usable through late
        /// binding; Save takes the same kind of object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LoadDefaultSettings();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowConfigDialog(int hParentWnd);

        /// <summary>
        /// Both collaborators cross as bare IUnknown pointers, so no interface type is checked on
        /// the managed side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In] [MarshalAs(UnmanagedType.IUnknown)] object pLogfile);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        
        /// <summary>
        /// The symbol crosses as a BSTR; with a void return, this declaration yields no managed
        /// result for the check.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsCurrencySupported([In] [MarshalAs(UnmanagedType.BStr)] string sCurSym);

        /// <summary>
        /// Currency marshalling stores cyAmount as a 64-bit count of ten-thousandths: 19.99 crosses
        /// as 199900, and 1.23456 is first rounded to 1.2346. Amounts beyond roughly ±922 trillion
        /// cannot be represented and raise OverflowException before the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DebitCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] [MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ValidateCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// Adding a handler subscribes a sink on the object's _IGatewayEvents connection point, and
        /// removing it unsubscribes; all three events share that one source interface.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// CardiaClass matches AuthorizeNetClass member for member, differing only in GUID and its
    /// second interface, so code written against IProcessingGateway can use either.
    /// </summary>
    [GuidAttribute("2EBD9594-45A5-47F3-A439-4525A6CD193F")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("CreditCardLib._IGatewayEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class CardiaClass : IProcessingGateway, Cardia, _IGatewayEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LoadDefaultSettings();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowConfigDialog(int hParentWnd);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In] [MarshalAs(UnmanagedType.IUnknown)] object pLogfile);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsCurrencySupported([In] [MarshalAs(UnmanagedType.BStr)] string sCurSym);

        /// <summary>
        /// Same currency conversion as the other gateways: 0.005 crosses as 50 ten-thousandths.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DebitCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] [MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ValidateCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// CardEaseClass implements IProcessingGateway5 instead of IProcessingGateway and adds six
    /// members after ValidateCard.
    /// </summary>
    [GuidAttribute("D24DDD3C-64C6-4678-BBA5-B7C2E9A8F605")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("CreditCardLib._IGatewayEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class CardEaseClass : IProcessingGateway5, CardEase, _IGatewayEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LoadDefaultSettings();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowConfigDialog(int hParentWnd);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In] [MarshalAs(UnmanagedType.IUnknown)] object pLogfile);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsCurrencySupported([In] [MarshalAs(UnmanagedType.BStr)] string sCurSym);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DebitCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] [MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ValidateCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// Only the begin step carries an amount; FillUpCardEnd takes just the card object and
        /// transaction ID, so the amount is not passed again.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FillUpCardBegin([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] [MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FillUpCardEnd([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetCardBalance([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// All three results come back through out parameters: ppCardInfo as an ICreditCardInfo
        /// interface pointer, and the type and time as raw 32-bit integers whose meaning the
        /// component defines.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastTransactionInfo([Out] [MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void StartRegisterService([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// StartService adds lServiceID to the card-and-ID pair that StartRegisterService takes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void StartService([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID, [In] int lServiceID);

        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }
    
    /// <summary>
    /// The ComSourceInterfaces string lists three event source interfaces separated by \0 and ends
    /// with \0\0; the two DeviceBaseLib entries are assembly-qualified so they resolve outside this
    /// assembly. Implementing one event interface per source gives the class its eleven events.
    /// </summary>
    [GuidAttribute("DBBDAD62-8C09-45F3-B189-9777EC1C8E47")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("CreditCardLib._ICreditCardEvents\0DeviceBaseLib._ISiteCashDeviceEvents, DeviceBaseLib, Version=1.3.0.0, Culture=neutral, PublicKeyToken=null\0DeviceBaseLi" +
        "b._ISiteCashMonetaryDeviceEvents, DeviceBaseLib, Version=1.3.0.0, Culture=neutral, PublicKeyToken=null\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class CreditCardClass : ICreditCard5, CreditCard, _ICreditCardEvents_Event, _ISiteCashDeviceEvents_Event, _ISiteCashMonetaryDeviceEvents_Event {
        
        /// <summary>
        /// DispId values are the dispatch IDs used when members are called late-bound.
        /// CreateCardInfo returns an IDispatch object, the same form the pCardInfo parameters take.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateCardInfo();

        /// <summary>
        /// Unlike the gateway DebitCard, this takes no transaction ID and returns an int; Amount
        /// gets the same currency conversion, so 5.5 crosses as 55000.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern int DebitCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] [MarshalAs(UnmanagedType.Currency)] decimal Amount);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern int ValidateCard([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);

        /// <summary>
        /// pTransactionData crosses as IDispatch and EmailAddr as a BSTR; the receipt text returns
        /// as a BSTR converted to a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CreateReceiptText([In] [MarshalAs(UnmanagedType.IDispatch)] object pTransactionData, [In] [MarshalAs(UnmanagedType.BStr)] string EmailAddr);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern int FillUpCardBegin([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] [MarshalAs(UnmanagedType.Currency)] decimal cyAmount);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern int FillUpCardEnd([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern int GetCardBalance([In] [MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);

        /// <summary>
        /// hResult marshals as an HRESULT, so any value with the top bit set, which marks failure
        /// in an HRESULT, is a negative int here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void NotifyOnTransactionComplete([In] int lTransID, [In] [MarshalAs(UnmanagedType.IDispatch)] object pCreditCardInfo, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorTxt, [In] [MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] [MarshalAs(UnmanagedType.Error)] int hResult);

        /// <summary>
        /// lCur and lMax pass through unchanged; nothing here checks that lCur stays within lMax.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern void NotifyOnProgressChange([In] int lTransID, [In] int lCur, [In] int lMax, [In] [MarshalAs(UnmanagedType.BStr)] string sStatusTxt);

        /// <summary>
        /// acy_Amount gets the same currency conversion and range limit as the debit amounts.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void NotifyOnOutpayment([In] [MarshalAs(UnmanagedType.Currency)] decimal acy_Amount);

        /// <summary>
        /// Both service queries take an int lServiceID, the same type CardEaseClass.StartService
        /// accepts, and answer with a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern bool GatewayServiceEnabled([In] int lServiceID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern bool GatewayServiceActivated([In] int lServiceID);

        /// <summary>
        /// Each event belongs to one of the three source interfaces, shown by its delegate prefix:
        /// _ICreditCardEvents, _ISiteCashDeviceEvents or _ISiteCashMonetaryDeviceEvents.
        /// </summary>
        public virtual extern event _ICreditCardEvents_OnCardSwipedEventHandler OnCardSwiped;
        public virtual extern event _ICreditCardEvents_OnTransactionBeginEventHandler OnTransactionBegin;
        public virtual extern event _ICreditCardEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _ICreditCardEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _ISiteCashDeviceEvents_OnStatusChangeEventHandler OnStatusChange;
        public virtual extern event _ISiteCashDeviceEvents_OnNewSessionSettingsAvailableEventHandler OnNewSessionSettingsAvailable;
        /// <summary>
        /// The last five come from the monetary device source; this OnOutpayment is a different
        /// event from the gateways' OnOutpayment, since its delegate type differs.
        /// </summary>
        public virtual extern event _ISiteCashMonetaryDeviceEvents_OnInpaymentEventHandler OnInpayment;
        public virtual extern event _ISiteCashMonetaryDeviceEvents_OnOutpaymentEventHandler OnOutpayment;
        public virtual extern event _ISiteCashMonetaryDeviceEvents_OnInpaymentFailedEventHandler OnInpaymentFailed;
        public virtual extern event _ISiteCashMonetaryDeviceEvents_OnPullMoneyChangeEventHandler OnPullMoneyChange;
        public virtual extern event _ISiteCashMonetaryDeviceEvents_OnBalanceChangedEventHandler OnBalanceChanged;
    }
}
