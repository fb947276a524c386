/*
 * Declares the COM container from IModelObject.GetProperties that maps property GUIDs to IProperty
 * objects.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IPropertyContainer")]
    [Guid("F8C7F785-4DA3-4F3F-BB0D-A6E41A5B86A2")]
    public interface IPropertyContainer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IProperty Get([In] Guid propertyId);

        /// <summary>
        /// Returns the property GUIDs as an IGuidCollection, so a caller can enumerate them by
        /// index and pass each one to Get.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IGuidCollection GetIds();
    }
}
