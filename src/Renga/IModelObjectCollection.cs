/*
 * Declares the COM collection of model objects, which is addressed by integer id rather than by
 * position: GetIds lists the ids and GetById fetches the object for one of them.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("0937437D-07DC-47AC-BAAE-8DC0CF3F19D7")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IModelObjectCollection")]
    public interface IModelObjectCollection
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelObject GetById([In] int Id);

        /// <summary>
        /// Returns a managed int array, so a caller can loop over the ids locally and pass each one
        /// to GetById.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int[] GetIds();
    }
}
