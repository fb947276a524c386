/*
 * Declares the host's COM selection, from IApplication.Selection, with a getter and a setter for
 * the selected objects.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.ISelection")]
    [Guid("7EF3B7D7-8854-49DD-BC2C-81CCA3FB4B47")]
    public interface ISelection
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Array GetSelectedObjects();

        /// <summary>
        /// Takes an untyped System.Array of object ids, matching GetSelectedObjects, which also
        /// returns an Array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void SetSelectedObjects([In] Array objectIds);
    }
}
