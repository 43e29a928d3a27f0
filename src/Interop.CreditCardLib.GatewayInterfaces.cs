/*
 * Declares COM interop types for a card-payment component: a family of dual gateway interfaces,
 * each listing its base's members again before adding its own, plus two wrapper classes whose
 * extern members forward every call to a COM object found by the class GUID. Callers create a
 * wrapper class with new and call through one of the gateway interfaces. The runtime marshals
 * decimals as CURRENCY, strings as BSTR and object arguments as IDispatch or IUnknown pointers.
 * Gateway events reach managed handlers through the source interface named on the creatable class.
 */
namespace CreditCardLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base gateway contract. Member order fixes the COM vtable slots, so reordering or inserting a
    /// member sends calls to the wrong native method. No PreserveSig is set, so a failing HRESULT
    /// is thrown as a COMException, which is the only way these void methods can report failure.
    /// </summary>
    [ComImport, Guid("BD313126-C881-4617-83DF-C77DAE70A571"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface IProcessingGateway
    {
        /// <summary>
        /// The argument is passed as an IDispatch pointer, so whatever object is given must expose
        /// IDispatch; Save takes the same kind of argument.
        /// </summary>
        void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void LoadDefaultSettings();
        void ShowConfigDialog(int hParentWnd);
        /// <summary>
        /// Both arguments are marshalled as raw IUnknown pointers, so any COM-visible object can be
        /// passed; the declaration itself does not check what kind of object arrives.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        void Shutdown();
        void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        /// <summary>
        /// cyAmount is marshalled as COM CURRENCY, a 64-bit integer scaled by 10,000: 12.34 becomes
        /// 123400, digits past the fourth decimal place are not kept, and values outside roughly
        /// plus or minus 922 trillion cannot be converted.
        /// </summary>
        void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
    }

    /// <summary>
    /// Gateway2 extends the base interface directly and is not an ancestor of Gateway3, 4 or 5, so
    /// an object used through Gateway5 is not thereby usable as Gateway2. The nine base members
    /// come first because an imported COM interface gets vtable slots only for members it declares
    /// itself.
    /// </summary>
    [ComImport, Guid("ED7F6D98-03A3-4A3A-AF89-E1D76BF126BA"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface IProcessingGateway2 : IProcessingGateway
    {
        void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void LoadDefaultSettings();
        void ShowConfigDialog(int hParentWnd);
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        void Shutdown();
        void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// Fixed dispatch ID that late-bound callers use to read the property through IDispatch;
        /// the getter returns an IDispatch pointer typed as object.
        /// </summary>
        [DispId(0x60020009)]
        object CreditCards
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x6002000a)]
        string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The amount goes through the same four-decimal CURRENCY conversion as in DebitCard.
        /// </summary>
        void CheckChange([In, MarshalAs(UnmanagedType.Currency)] decimal acy_Amount);
        void PayOutChange([In, MarshalAs(UnmanagedType.Currency)] decimal acy_Amount);
        void FinalizeTransactions();
    }

    /// <summary>
    /// Gateway3 also derives straight from the base interface, not from Gateway2, so it has none of
    /// CreditCards, DisplayName or the change and finalize methods.
    /// </summary>
    [ComImport, Guid("0DD51614-BC4B-4FED-81ED-3EE5B0B1BFC7"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface IProcessingGateway3 : IProcessingGateway
    {
        void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void LoadDefaultSettings();
        void ShowConfigDialog(int hParentWnd);
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        void Shutdown();
        void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        /// <summary>
        /// All three results come back through out parameters; the card info arrives as a plain
        /// interface pointer rather than IDispatch, alongside two ints filled by the native side.
        /// </summary>
        void GetLastTransactionInfo([MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);
    }

    /// <summary>
    /// Gateway4 repeats the full Gateway3 member list in the same order and appends one method; any
    /// new member has to go at the end to keep existing slots in place.
    /// </summary>
    [ComImport, Guid("32CADF4D-CC1A-4773-B9B5-ECD942CA2535"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface IProcessingGateway4 : IProcessingGateway3
    {
        void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void LoadDefaultSettings();
        void ShowConfigDialog(int hParentWnd);
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        void Shutdown();
        void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void GetLastTransactionInfo([MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);
        void StartRegisterService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
    }

    /// <summary>
    /// Gateway5 ends the chain base, 3, 4, 5; StartService differs from StartRegisterService only
    /// by the extra lServiceID argument in its signature.
    /// </summary>
    [ComImport, Guid("75122DC6-79BD-4D09-8CE1-3BBCFFFE7782"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface IProcessingGateway5 : IProcessingGateway4
    {
        void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        void LoadDefaultSettings();
        void ShowConfigDialog(int hParentWnd);
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        void Shutdown();
        void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        void FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void GetLastTransactionInfo([MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);
        void StartRegisterService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        void StartService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID, [In] int lServiceID);
    }

    /// <summary>
    /// Wrapper for a magnetic stripe card object. With ClassInterfaceType.None the runtime builds
    /// no class interface of its own, so callers reach these members through the implemented
    /// interfaces, and each extern member is carried out by the COM object.
    /// </summary>
    [ComImport, Guid("59F03CD5-DE7D-454A-85D4-F5818654A59C"), ClassInterface(ClassInterfaceType.None)]
    public class MagneticStripeCardClass : IMagneticStripeCard, MagneticStripeCard
    {
        /// <summary>
        /// Index selects a track; DispIds 50 to 53 are the numbers late-bound callers use, so they
        /// have to match the component's type library.
        /// </summary>
        [DispId(50)]
        public virtual extern bool HasTrackData([In] int Index);
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTrackData([In] int Index);
        /// <summary>
        /// pOut is an input despite its name; it is sent to the component as a BSTR.
        /// </summary>
        [DispId(52)]
        public virtual extern void PutTrackData([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pOut);
        [DispId(53)]
        public virtual extern void ClearTrackData([In] int Index);
    }

    /// <summary>
    /// Creatable gateway wrapper: new on this class asks COM to create the object registered under
    /// the GUID above. The ComSourceInterfaces string is a double-null-terminated list naming the
    /// event source interface, which the runtime uses to connect managed handlers to the
    /// component's events.
    /// </summary>
    [ComImport, Guid("D6D4F1C7-6B3F-42E4-8DE7-95C1549A2A7F"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("CreditCardLib._IGatewayEvents\0\0")]
    public class MonerisClass : IProcessingGateway5, Moneris, _IGatewayEvents_Event
    {
        /// <summary>
        /// These members follow Gateway5's slot order; each extern method has no managed body and
        /// runs inside the COM object.
        /// </summary>
        public virtual extern void Load([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        public virtual extern void Save([In, MarshalAs(UnmanagedType.IDispatch)] object pXMLDomNode);
        public virtual extern void LoadDefaultSettings();
        public virtual extern void ShowConfigDialog(int hParentWnd);
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pSiteCash, [In, MarshalAs(UnmanagedType.IUnknown)] object pLogfile);
        public virtual extern void Shutdown();
        public virtual extern void IsCurrencySupported([In, MarshalAs(UnmanagedType.BStr)] string sCurSym);
        public virtual extern void DebitCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        public virtual extern void ValidateCard([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        public virtual extern void FillUpCardBegin([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In, MarshalAs(UnmanagedType.Currency)] decimal cyAmount, [In] int lTransID);
        public virtual extern void FillUpCardEnd([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        public virtual extern void GetCardBalance([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        public virtual extern void GetLastTransactionInfo([MarshalAs(UnmanagedType.Interface)] out ICreditCardInfo ppCardInfo, out int pTransactionType, out int pTransactionTime);
        public virtual extern void StartRegisterService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID);
        public virtual extern void StartService([In, MarshalAs(UnmanagedType.IDispatch)] object pCardInfo, [In] int lTransID, [In] int lServiceID);

        /// <summary>
        /// Subscribing a handler hooks it to the matching event on the source interface named in
        /// ComSourceInterfaces; the component decides when the event fires.
        /// </summary>
        public virtual extern event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete;
        public virtual extern event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange;
        public virtual extern event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment;
    }
}
