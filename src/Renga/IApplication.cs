/*
 * Declares the COM view of the host application that the web controllers start from. The project,
 * selection and UI objects are reached through its getters, while Version returns a ProductVersion
 * value rather than an interface. Each access is a call into the host through COM interop.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IApplication")]
    [Guid("EE71E77C-64BB-45A1-9311-9945C13A82DC")]
    public interface IApplication
    {
        [DispId(6)]
        IUI UI
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Can be null when no project is open; ModelController.Status checks for that before
        /// reading anything from it.
        /// </summary>
        [DispId(8)]
        IProject Project
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(9)]
        ISelection Selection
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(19)]
        ProductVersion Version
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
}
