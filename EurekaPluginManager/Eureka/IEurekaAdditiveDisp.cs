/*
 * Declares a dispatch-only COM interface, so calls are made through IDispatch using DispId 2.
 * ReadFromFile sends the path as a BSTR and returns the object's bool result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [ComImport]
    [Guid("AB97BFBF-9841-4B00-A146-9D12C70E8C17")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IEurekaAdditiveDisp
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ReadFromFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
    }
}
