/*
 * Imports a COM form class by GUID, so constructing it creates the registered COM object and the
 * runtime forwards every method to it. No state is kept on the managed side, and all parameter
 * names and values cross the boundary as BSTR strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [ComImport]
    [Guid("7FC779BE-3906-4926-8A3C-3F83753B849C")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class HtmlFormClass : IEurekaHtmlFormDisp, HtmlForm
    {
        /// <summary>
        /// Both strings are marshaled to BSTR for the call, and a null string arrives as a null
        /// BSTR. How that value is handled is up to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.BStr)] string ParamValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName);

        /// <summary>
        /// Show and ShowModeless return the COM method's int unchanged, and ShowModeless passes
        /// style through without checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int Show();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int ShowModeless(int style);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool Close();
    }
}
