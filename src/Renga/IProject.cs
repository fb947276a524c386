/*
 * Declares the project open in the host, the hub the other interfaces hang from. Model leads to
 * the model objects, PropertyManager to property registration, ProjectInfo to the project name,
 * and CreateOperation to an operation object. ModelController.Status reads FilePath and
 * ProjectInfo.Name from it.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("C6F88E0E-91E3-45DF-82D8-01FB601B9C1E")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IProject")]
    public interface IProject
    {
        /// <summary>
        /// Returned as a BSTR string, which ModelController.Status copies into the active
        /// document's file path.
        /// </summary>
        [DispId(1)]
        string FilePath
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(3)]
        IModel Model
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Registers property GUIDs and binds them to object types; the values are then read and
        /// written on each object through IProperty.
        /// </summary>
        [DispId(4)]
        IPropertyManager PropertyManager
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(24)]
        IProjectInfo ProjectInfo
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IOperation CreateOperation();
    }
}
