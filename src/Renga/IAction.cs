/*
 * Declares the host's COM action object, whose one member is a display name string that can be
 * both read and written.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IAction")]
    [Guid("5FB2D8A8-EE98-41BF-94A9-97D9BDBF246F")]
    public interface IAction
    {
        [DispId(2)]
        string DisplayName
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // The setter shares dispatch ID 2 with the getter, so both address one COM property,
            // and the string crosses as a BSTR in both directions.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
