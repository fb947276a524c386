/*
 * Declares the COM container, from IModelObject.GetParameters, that maps a parameter GUID to its
 * IParameter.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("29CCCDC9-6440-4A72-8198-047D9006D3B8")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IParameterContainer")]
    public interface IParameterContainer
    {
        /// <summary>
        /// Lookup is by GUID only; unlike IPropertyContainer.GetIds, nothing here lists which GUIDs
        /// exist.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IParameter Get([In] Guid Id);
    }
}
