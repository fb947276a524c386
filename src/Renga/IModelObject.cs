/*
 * Declares one element of the host model as seen over COM. It exposes a type GUID, a name and the
 * type as a string, plus two separate containers: properties keyed by property GUID and parameters
 * keyed by parameter GUID. Instances come from IModelObjectCollection.GetById.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("41D65038-B943-4BBF-BC82-0EA6CFBB8745")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IModelObject")]
    public interface IModelObject
    {
        [DispId(1)]
        Guid ObjectType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(3)]
        string Name
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IPropertyContainer GetProperties();

        /// <summary>
        /// String counterpart of the Guid ObjectType; it has its own dispatch ID, so the two are
        /// separate host members.
        /// </summary>
        [DispId(6)]
        string ObjectTypeS
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Parameters are read-only values reached through IParameterContainer, unlike the writable
        /// properties returned by GetProperties.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IParameterContainer GetParameters();
    }
}
