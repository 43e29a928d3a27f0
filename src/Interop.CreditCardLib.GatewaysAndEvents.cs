/*
 * Declares the managed bindings to a COM type library for card payment gateways: five creatable
 * coclasses, three dispatch-only event interfaces and several event-handler delegate types. Every
 * method body is extern and supplied by the runtime. Creating a class instantiates the COM object
 * from its CLSID, and each call is forwarded to that object with decimals marshaled as CY, strings
 * as BSTR and objects as IDispatch or IUnknown. Results come back as out parameters of
 * GetLastTransactionInfo, as exceptions for failing HRESULTs, and as callbacks through the
 * _IGatewayEvents source interface, which each class exposes as three .NET events.
 */
namespace CreditCardLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport and the Guid, new NITClass() creates the COM object registered under
    /// that CLSID rather than a managed object. ClassInterface None means no class interface is
    /// generated, so COM clients reach these members only through the listed interfaces. The
    /// ComSourceInterfaces string is a null-separated list closed by a double null, and here it
    /// names a single outgoing interface, _IGatewayEvents, whose calls feed the three events at the
    /// bottom of the class.
    /// </summary>
    [ComImport, Guid("A87CE44D-0FF8-43E4-ABA9-47BCDE4CF73C"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CreditCardLib._IGatewayEvents\0\0")]
    public class NITClass : IProcessingGateway5, NIT, _IGatewayEvents_Event
    {
        /// <summary>
        /// The runtime supplies this body and forwards the call to the COM object. With no
        /// PreserveSig, a failing HRESULT is thrown as an exception instead of being returned.
        /// pXMLDomNode goes across as an IDispatch pointer, so the component can reach it only
        /// through late-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        /// <summary>
        /// Takes the same IDispatch node type as Load, so a node that Save wrote into can be handed
        /// back to Load on the same or another instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadDefaultSettings();
        /// <summary>
        /// hParentWnd is a plain int passed by value with no marshaling conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowConfigDialog(int hParentWnd);
        /// <summary>
        /// Both arguments cross as IUnknown, so the component sees only an identity it can query
        /// for other interfaces; passing an object that is not COM-visible fails at the marshaling
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        /// <summary>
        /// The return type is void and PreserveSig is absent, so the only signal a caller gets is
        /// whether the call throws. A success code other than S_OK, such as S_FALSE, is discarded
        /// by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        /// <summary>
        /// The Currency marshaling turns the decimal into an OLE CY, a 64-bit count of
        /// ten-thousandths, so 12.34 travels as 123400. Amounts outside the CY range cannot be
        /// represented. lTransID is a plain int, the same type the transaction events carry as
        /// their own lTransID, so a handler can compare the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        /// <summary>
        /// Same card and transaction-id pair as DebitCard but without an amount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// Of this pair, only the Begin call takes an amount, marshaled as CY like DebitCard's. The
        /// End call passes just the card object and the transaction id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// Declares no output, so nothing comes back through this call itself beyond success or a
        /// thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// ppCardInfo is marshaled as an ICreditCardInfo interface pointer and reaches the caller
        /// wrapped in a runtime callable wrapper. The transaction type and time arrive as raw ints
        /// with no conversion applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLastTransactionInfo([MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartRegisterService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// Identical to StartRegisterService except for the extra lServiceID, which is passed by
        /// value as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID, [In] int lServiceID);

        /// <summary>
        /// These extern events are wired by the runtime. Adding the first handler connects a sink
        /// to the object's _IGatewayEvents connection point, and calls arriving at that sink are
        /// routed to the handlers of the event with the matching name.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of the COM type library, so it exists only as the
    /// managed handler type. It is the only delegate here that returns a value, a bool.
    /// </summary>
    [ComVisible(false)]
    public delegate bool _ICreditCardEvents_OnCardSwipedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);

    /// <summary>
    /// Same parameter list as OnProgressChange on both event interfaces: a transaction id, two ints
    /// and a BSTR status text.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICreditCardEvents_OnProgressChangeEventHandler([In] int lTransID, [In] int lCur, [In] int lMax, [In, MarshalAs(UnmanagedType.BStr)] string sStatusTxt);

    [ComVisible(false)]
    public delegate void _ICreditCardEvents_OnTransactionBeginEventHandler([In] int TransID, [In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal Amount);

    /// <summary>
    /// Differs from _IGatewayEvents.OnTransactionComplete, which also carries the card object and
    /// an amount. Result is an HRESULT: zero means S_OK and negative values are failures.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICreditCardEvents_OnTransactionCompleteEventHandler([In] int TransID, [In, MarshalAs(UnmanagedType.BStr)] string ErrorTxt, [In, MarshalAs(UnmanagedType.Error)] int Result);

    /// <summary>
    /// A dispatch-only interface, so calls are made by DispId through IDispatch.Invoke rather than
    /// through vtable slots. Its members use DispIds 0x2710 to 0x2713 (10000 to 10003), and
    /// changing a DispId breaks matching against the type library even if the name stays the same.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("067B866F-6707-44AE-83E1-D85F5DBA9D41")]
    public interface _ICreditCardEvents
    {
        /// <summary>
        /// PreserveSig makes the bool the direct return value instead of the marshaler converting
        /// an HRESULT. In a dispatch call it travels as a VARIANT_BOOL, where true is -1.
        /// </summary>
        [DispId(0x2710), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OnCardSwiped([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo);
        [DispId(0x2711), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTransactionBegin([In] int TransID, [In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal Amount);
        /// <summary>
        /// Result is marshaled as an error code, so the int is an HRESULT rather than a count or an
        /// enum.
        /// </summary>
        [DispId(0x2712), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTransactionComplete([In] int TransID, [In, MarshalAs(UnmanagedType.BStr)] string ErrorTxt, [In, MarshalAs(UnmanagedType.Error)] int Result);
        [DispId(0x2713), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnProgressChange([In] int lTransID, [In] int lCur, [In] int lMax, [In, MarshalAs(UnmanagedType.BStr)] string sStatusTxt);
    }

    /// <summary>
    /// The single argument is a CY amount, converted the same way as DebitCard's cyAmount (12.34
    /// becomes 123400 ten-thousandths).
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGatewayEvents_OnOutpaymentEventHandler([In, MarshalAs(UnmanagedType.Currency)] decimal acy_Amount);

    /// <summary>
    /// Declares the same fifteen methods, the same interface set and the same event source as
    /// NITClass. Only the CLSID in the Guid differs, and that alone decides which registered
    /// component new creates.
    /// </summary>
    [ComImport, Guid("ACB6BC0B-5611-4997-A33F-840873F91788"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CreditCardLib._IGatewayEvents\0\0")]
    public class PaymentExpressClass : IProcessingGateway5, PaymentExpress, _IGatewayEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadDefaultSettings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowConfigDialog(int hParentWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// Same out-parameter contract as NITClass.GetLastTransactionInfo: an interface pointer
        /// plus two raw ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLastTransactionInfo([MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartRegisterService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID, [In] int lServiceID);

        /// <summary>
        /// Wired through _IGatewayEvents exactly as in NITClass.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// Implements IProcessingGateway rather than IProcessingGateway5 and declares nine methods,
    /// from Load through ValidateCard. Code typed to this class therefore has no FillUpCard,
    /// GetCardBalance, GetLastTransactionInfo or service calls, though it still raises the same
    /// three events.
    /// </summary>
    [ComImport, Guid("2EBF9C53-12E4-490E-A9D5-183332FEBCF0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CreditCardLib._IGatewayEvents\0\0")]
    public class SecurePayClass : IProcessingGateway, SecurePay, _IGatewayEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadDefaultSettings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowConfigDialog(int hParentWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        /// <summary>
        /// Same signature and CY marshaling as NITClass.DebitCard. Failures surface as exceptions
        /// because PreserveSig is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// Subscribing connects to the same _IGatewayEvents source as in the other classes.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// Has the same nine-method IProcessingGateway surface as SecurePayClass. Only its CLSID is
    /// different.
    /// </summary>
    [ComImport, Guid("23BC2233-B1ED-49B5-8BF7-C70A193A00DB"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CreditCardLib._IGatewayEvents\0\0")]
    public class SecureTradingClass : IProcessingGateway, SecureTrading, _IGatewayEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadDefaultSettings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowConfigDialog(int hParentWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        /// <summary>
        /// The amount is converted to CY before the call, so a decimal with more than four
        /// fractional digits cannot be carried exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// The three events follow the member order of _IGatewayEvents. The sink matches them by
        /// DispId, not by their position here.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

    /// <summary>
    /// The source interface named in every class's ComSourceInterfaces string. Its Guid is the IID
    /// a connection point is looked up by, and DispIds 0x3a98 to 0x3a9a (15000 to 15002) are what
    /// arriving calls are matched on.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("67A42531-6AE7-4F6A-BADE-32ABA8BE2F91")]
    public interface _IGatewayEvents
    {
        /// <summary>
        /// Carries five arguments: the transaction id, the card object as IDispatch, a BSTR error
        /// text, a CY amount and an HRESULT marshaled as an error code (0 is S_OK, negative is
        /// failure).
        /// </summary>
        [DispId(0x3a98), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTransactionComplete([In] int lTransID, [In, MarshalAs(UnmanagedType.IDispatch)] object pCreditCardInfo, [In, MarshalAs(UnmanagedType.BStr)] string ErrorTxt, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In, MarshalAs(UnmanagedType.Error)] int hResult);
        /// <summary>
        /// Has the same parameters as _ICreditCardEvents.OnProgressChange but DispId 15001 instead
        /// of 10003, so a sink for one interface does not receive the other's calls.
        /// </summary>
        [DispId(0x3a99), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnProgressChange([In] int lTransID, [In] int lCur, [In] int lMax, [In, MarshalAs(UnmanagedType.BStr)] string sStatusTxt);
        /// <summary>
        /// PreserveSig with a void return means the sink reports nothing back to the caller of this
        /// event.
        /// </summary>
        [DispId(0x3a9a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnOutpayment([In, MarshalAs(UnmanagedType.Currency)] decimal acy_Amount);
    }

    /// <summary>
    /// A separate dispatch interface whose DispIds 0x3a9b and 0x3a9c (15003 and 15004) continue the
    /// numbering of _IGatewayEvents.
    /// </summary>
    [ComImport, Guid("113FBC31-3568-4D2E-84C4-85AF10DA3576"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGatewayEvents2
    {
        /// <summary>
        /// avb_Block is a bool, which a dispatch call carries as a VARIANT_BOOL (true is -1, false
        /// is 0).
        /// </summary>
        [DispId(0x3a9b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnBlockCardReader([In] bool avb_Block);
        /// <summary>
        /// Both strings are BSTRs and avb_Terminate is a VARIANT_BOOL, all passed into the sink
        /// with nothing returned.
        /// </summary>
        [DispId(0x3a9c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnGatewayNavigate([In, MarshalAs(UnmanagedType.BStr)] string sUrl, [In, MarshalAs(UnmanagedType.BStr)] string sDialogName, [In] bool avb_Terminate);
    }

    /// <summary>
    /// Another IProcessingGateway coclass with the nine-method surface and the same event source.
    /// Only its CLSID sets it apart from SecurePayClass and SecureTradingClass.
    /// </summary>
    [ComImport, Guid("B9BAE269-BAD6-41EB-A84F-FDFC938CB93A"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CreditCardLib._IGatewayEvents\0\0")]
    public class VeriSignClass : IProcessingGateway, VeriSign, _IGatewayEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadDefaultSettings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowConfigDialog(int hParentWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        /// <summary>
        /// Same CY conversion and exception-on-failure behavior as the other DebitCard
        /// declarations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);

        /// <summary>
        /// Subscribing to any of these events is what opens the connection to the object's
        /// _IGatewayEvents connection point.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }

}
