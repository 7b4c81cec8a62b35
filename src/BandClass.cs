/*
 * Declares a COM class whose methods have no C# bodies, so every call goes to the COM object. Each
 * property is a get/set method pair that shares one dispatch ID.
 */
namespace ComCtl3
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("5522DAF8-06D6-11d2-8D70-00A0C98B28E2")]
    public class BandClass : _Band, Band
    {
        [DispId(0x68030019), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [DispId(0x68030019), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, Out, MarshalAs(UnmanagedType.Struct)] ref object value);
        [DispId(0x68030020), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Picture();
        [DispId(0x68030020), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Picture([MarshalAs(UnmanagedType.Interface), In] stdole.StdPicture value);
    }
}
