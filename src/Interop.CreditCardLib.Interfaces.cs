/*
 * Declares the managed view of the component's COM types: coclass interfaces, the dispatch
 * interfaces ICreditCard5, IMagneticStripeCard and ICreditCardInfo, the event delegates, and the
 * _Event interfaces that pair each source interface with a provider class of this library. A
 * caller holds a coclass interface, calls methods through its first base interface and adds
 * handlers through its _Event base. For that base, the runtime creates the provider that advises
 * sinks on the object. GUIDs, DispIds and MarshalAs types must match the component, since COM
 * finds interfaces and methods by them, not by name.
 */
namespace CreditCardLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each coclass interface carries the IID of its class's first interface and names the class in
    /// CoClass, so that "new Moneris()" creates a MonerisClass through COM.
    /// </summary>
    [ComImport, Guid("BD313126-C881-4617-83DF-C77DAE70A571"), CoClass(typeof(AuthorizeNetClass))]
    public interface AuthorizeNet : IProcessingGateway, _IGatewayEvents_Event
    {
    }

    /// <summary>
    /// AuthorizeNet, Cardia, SecurePay, SecureTrading and VeriSign share one GUID and extend
    /// IProcessingGateway. CardEase, Moneris, NIT and PaymentExpress share another GUID and extend
    /// IProcessingGateway5. A cast to any coclass interface of one group therefore queries the same
    /// IID, so the cast cannot tell those classes apart.
    /// </summary>
    [ComImport, Guid("BD313126-C881-4617-83DF-C77DAE70A571"), CoClass(typeof(CardiaClass))]
    public interface Cardia : IProcessingGateway, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("75122DC6-79BD-4D09-8CE1-3BBCFFFE7782"), CoClass(typeof(CardEaseClass))]
    public interface CardEase : IProcessingGateway5, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("75122DC6-79BD-4D09-8CE1-3BBCFFFE7782"), CoClass(typeof(MonerisClass))]
    public interface Moneris : IProcessingGateway5, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("75122DC6-79BD-4D09-8CE1-3BBCFFFE7782"), CoClass(typeof(NITClass))]
    public interface NIT : IProcessingGateway5, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("75122DC6-79BD-4D09-8CE1-3BBCFFFE7782"), CoClass(typeof(PaymentExpressClass))]
    public interface PaymentExpress : IProcessingGateway5, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("BD313126-C881-4617-83DF-C77DAE70A571"), CoClass(typeof(SecurePayClass))]
    public interface SecurePay : IProcessingGateway, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("BD313126-C881-4617-83DF-C77DAE70A571"), CoClass(typeof(SecureTradingClass))]
    public interface SecureTrading : IProcessingGateway, _IGatewayEvents_Event
    {
    }

    [ComImport, Guid("BD313126-C881-4617-83DF-C77DAE70A571"), CoClass(typeof(VeriSignClass))]
    public interface VeriSign : IProcessingGateway, _IGatewayEvents_Event
    {
    }

    /// <summary>
    /// CreditCard shares its GUID with ICreditCard5, and MagneticStripeCard below shares its GUID
    /// with IMagneticStripeCard. Only CreditCard has an _Event base, so MagneticStripeCard offers
    /// no events to handlers.
    /// </summary>
    [ComImport, Guid("BD933E81-3B45-433B-BA1B-9E321C37EEFE"), CoClass(typeof(CreditCardClass))]
    public interface CreditCard : ICreditCard5, _ICreditCardEvents_Event
    {
    }

    [ComImport, Guid("78127535-7BC6-44F6-BCFD-1501E1D6C9CE"), CoClass(typeof(MagneticStripeCardClass))]
    public interface MagneticStripeCard : IMagneticStripeCard
    {
    }

    /// <summary>
    /// The IID of this interface is not known; the GUID is a new one.
    /// </summary>
    [ComImport, Guid("BD933E81-3B45-433B-BA1B-9E321C37EEFE"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface ICreditCard5
    {
        /// <summary>
        /// With no InterfaceType attribute, a ComImport interface is dual. Early-bound calls use
        /// vtable slots in declaration order and late-bound calls use these DispIds, so reordering,
        /// adding or removing members changes which component method is called.
        /// </summary>
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateCardInfo();
        /// <summary>
        /// Amount crosses as an OLE CURRENCY, a 64-bit integer scaled by 10,000. For example, 12.50
        /// is passed as 125000, and only four decimal places can be represented.
        /// </summary>
        [DispId(51)]
        int DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal Amount);
        [DispId(52)]
        int ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateReceiptText([In, MarshalAs(UnmanagedType.IDispatch)] object pTransactionData, [In, MarshalAs(UnmanagedType.BStr)] string EmailAddr);
        [DispId(61)]
        int FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount);
        [DispId(62)]
        int FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);
        [DispId(63)]
        int GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);
        /// <summary>
        /// The parameters and their marshaling match
        /// _IGatewayEvents_OnTransactionCompleteEventHandler, as NotifyOnProgressChange matches the
        /// OnProgressChange delegate, so both methods can be added directly as handlers of a
        /// gateway's events. hResult is a value, not an exception: 0 for success, and a negative
        /// code such as 0x80004005 for failure.
        /// </summary>
        [DispId(65)]
        void NotifyOnTransactionComplete([In] int lTransID, [In, MarshalAs(UnmanagedType.IDispatch)] object pCreditCardInfo, [In, MarshalAs(UnmanagedType.BStr)] string ErrorTxt, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In, MarshalAs(UnmanagedType.Error)] int hResult);
        [DispId(66)]
        void NotifyOnProgressChange([In] int lTransID, [In] int lCur, [In] int lMax, [In, MarshalAs(UnmanagedType.BStr)] string sStatusTxt);
        [DispId(67)]
        void NotifyOnOutpayment([In, MarshalAs(UnmanagedType.Currency)] decimal acy_Amount);
        /// <summary>
        /// Both service queries return bool, which on this automation interface crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(68)]
        bool GatewayServiceEnabled([In] int lServiceID);
        [DispId(69)]
        bool GatewayServiceActivated([In] int lServiceID);
    }

    /// <summary>
    /// The IID of this interface is not known; the GUID is a new one.
    /// </summary>
    [ComImport, Guid("78127535-7BC6-44F6-BCFD-1501E1D6C9CE"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface IMagneticStripeCard
    {
        [DispId(50)]
        bool HasTrackData([In] int Index);
        /// <summary>
        /// The marshaler allocates and frees the BSTR for each call, so the caller receives an
        /// ordinary .NET string it owns.
        /// </summary>
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTrackData([In] int Index);
        [DispId(52)]
        void PutTrackData([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pOut);
        [DispId(53)]
        void ClearTrackData([In] int Index);
    }

    /// <summary>
    /// The IID of this interface is not known; the GUID is a new one.
    /// </summary>
    [ComImport, Guid("0EED723A-04AC-4192-A5EA-B5E46D6E7B04"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface ICreditCardInfo
    {
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates from being exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGatewayEvents_OnTransactionCompleteEventHandler([In] int lTransID, [In, MarshalAs(UnmanagedType.IDispatch)] object pCreditCardInfo, [In, MarshalAs(UnmanagedType.BStr)] string ErrorTxt, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In, MarshalAs(UnmanagedType.Error)] int hResult);

    [ComVisible(false)]
    public delegate void _IGatewayEvents_OnProgressChangeEventHandler([In] int lTransID, [In] int lCur, [In] int lMax, [In, MarshalAs(UnmanagedType.BStr)] string sStatusTxt);

    /// <summary>
    /// These delegates carry no arguments, so a handler learns only that the event was raised.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISiteCashDeviceEvents_OnStatusChangeEventHandler();

    [ComVisible(false)]
    public delegate void _ISiteCashDeviceEvents_OnNewSessionSettingsAvailableEventHandler();

    /// <summary>
    /// Amounts use the same CURRENCY marshaling as ICreditCard5, so at most four decimal places
    /// reach a handler.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISiteCashMonetaryDeviceEvents_OnInpaymentEventHandler([In, MarshalAs(UnmanagedType.Currency)] decimal amount);

    [ComVisible(false)]
    public delegate void _ISiteCashMonetaryDeviceEvents_OnOutpaymentEventHandler([In, MarshalAs(UnmanagedType.Currency)] decimal amount);

    [ComVisible(false)]
    public delegate void _ISiteCashMonetaryDeviceEvents_OnInpaymentFailedEventHandler();

    [ComVisible(false)]
    public delegate void _ISiteCashMonetaryDeviceEvents_OnPullMoneyChangeEventHandler();

    [ComVisible(false)]
    public delegate void _ISiteCashMonetaryDeviceEvents_OnBalanceChangedEventHandler();

    /// <summary>
    /// The runtime answers a handler added to one of these events by creating the provider named
    /// in ComEventInterface, which advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(_IGatewayEvents), typeof(_IGatewayEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IGatewayEvents_Event
    {
        event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// This OnTransactionComplete is separate from the gateway's event of the same name. It has its
    /// own delegate type and is advised on the _ICreditCardEvents connection point.
    /// </summary>
    [ComEventInterface(typeof(_ICreditCardEvents), typeof(_ICreditCardEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICreditCardEvents_Event
    {
        event _ICreditCardEvents_OnCardSwipedEventHandler OnCardSwiped;
        event _ICreditCardEvents_OnTransactionBeginEventHandler OnTransactionBegin;
        event _ICreditCardEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        event _ICreditCardEvents_OnProgressChangeEventHandler OnProgressChange;
    }

    /// <summary>
    /// The two device interfaces pair source interfaces from DeviceBaseLib with providers declared
    /// in CreditCardLib.
    /// </summary>
    [ComEventInterface(typeof(DeviceBaseLib._ISiteCashDeviceEvents), typeof(_ISiteCashDeviceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ISiteCashDeviceEvents_Event
    {
        event _ISiteCashDeviceEvents_OnStatusChangeEventHandler OnStatusChange;
        event _ISiteCashDeviceEvents_OnNewSessionSettingsAvailableEventHandler OnNewSessionSettingsAvailable;
    }

    [ComEventInterface(typeof(DeviceBaseLib._ISiteCashMonetaryDeviceEvents), typeof(_ISiteCashMonetaryDeviceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ISiteCashMonetaryDeviceEvents_Event
    {
        event _ISiteCashMonetaryDeviceEvents_OnInpaymentEventHandler OnInpayment;
        /// <summary>
        /// Separate from the gateway's OnOutpayment: it belongs to another source interface and is
        /// advised on a different connection point.
        /// </summary>
        event _ISiteCashMonetaryDeviceEvents_OnOutpaymentEventHandler OnOutpayment;
        event _ISiteCashMonetaryDeviceEvents_OnInpaymentFailedEventHandler OnInpaymentFailed;
        event _ISiteCashMonetaryDeviceEvents_OnPullMoneyChangeEventHandler OnPullMoneyChange;
        event _ISiteCashMonetaryDeviceEvents_OnBalanceChangedEventHandler OnBalanceChanged;
    }
}
