/*
 * Declares a COM collection of GUIDs that is read by position: Count gives its size and Get
 * returns one entry.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("EE27E9F3-F775-4AD4-841A-55AA500006FA")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IGuidCollection")]
    public interface IGuidCollection
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Takes a position index and returns the GUID stored there, such as a property id listed
        /// by IPropertyContainer.GetIds.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Guid Get([In] int index);
    }
}
