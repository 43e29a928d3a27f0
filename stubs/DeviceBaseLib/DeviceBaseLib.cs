// Stand-in for the maker's DeviceBaseLib interop assembly, which can't be had here: only the two
// source interfaces that Interop.CreditCardLib uses, with the members its sink helpers implement.
// Their real IIDs are not known; the GUIDs below are new ones.
namespace DeviceBaseLib
{
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("FBB249F4-DFEB-47F8-A0B1-A610E70F3509")]
    public interface _ISiteCashDeviceEvents
    {
        void OnStatusChange();
        void OnNewSessionSettingsAvailable();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("6B956BFE-4712-4BB9-AAE9-F1AA4C27472C")]
    public interface _ISiteCashMonetaryDeviceEvents
    {
        void OnInpayment([In, MarshalAs(UnmanagedType.Currency)] decimal amount);
        void OnOutpayment([In, MarshalAs(UnmanagedType.Currency)] decimal amount);
        void OnInpaymentFailed();
        void OnPullMoneyChange();
        void OnBalanceChanged();
    }
}
