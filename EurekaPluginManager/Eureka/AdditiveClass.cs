/*
 * Exposes a creatable COM class, identified by its fixed GUID, so managed code can call its native
 * ReadFromFile method.
 */
namespace Eureka
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("AB97BFBE-9841-4B00-A146-9D12C70E8C17")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class AdditiveClass : IEurekaAdditiveDisp, Additive
	{
		/// <summary>
		/// Dispatch ID 2 must match the COM method's ID; the path is marshaled as a BSTR.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool ReadFromFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
	}
}
